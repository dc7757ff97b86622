// <summary>
//   Holds a date format, a range and a state while reading.
// </summary>
internal sealed class ReadContext {

    // the date format
    DateFormat format;

    // the start index of the range
    int start;

    // the end index of the range
    int end;

    object state;

    // <summary>
    //   The constructor of the class.
    // </summary>
    //
    // <param name="format">The date format</param>
    // <param name="start">The start index of the range</param>
    // <param name="end">The end index of the range</param>
    public ReadContext(DateFormat format, int start, int end) {
        this.format = format;
        this.start = start;
        this.end = end;
    }

    // <summary>
    //   Sets the state.
    // </summary>
    public void SetState(object state) {
        this.state = state;
    }
}
