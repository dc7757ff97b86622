/*
 * Delegate type for a callback that receives the Exception describing a failure.
 */
using System;

internal delegate void FailedHandler(Exception exception);
