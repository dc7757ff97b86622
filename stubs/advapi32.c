/*
 * Plain stand-in for the LogonUser call of Windows' advapi32, which this machine lacks (built as
 * libadvapi32.so beside the program). It signs no one in: it succeeds, with a null token, when the
 * user is an account of this machine and a password is given; the domain is not looked at.
 */
#include <pwd.h>
#include <stddef.h>

int LogonUser(const char *user, const char *domain, const char *password,
              int logon_type, int provider, void **token)
{
    (void)domain; (void)logon_type; (void)provider;
    *token = NULL;
    return user != NULL && password != NULL && password[0] != '\0' && getpwnam(user) != NULL;
}
