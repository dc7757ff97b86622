using System;

// <summary>
//   An exception for an inconsistency found while processing.
// </summary>

internal sealed class ProcessingException : System.Exception {

    // <summary>
    //   The default constructor.
    // </summary>
    //
    public ProcessingException() {
    }

    // <summary>
    //   The constructor for a message.
    // </summary>

    public ProcessingException(string message)
      : base(message) {
    }
}
