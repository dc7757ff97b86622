// <summary>
//   The counts reported for an indexed folder.
// </summary>

public struct FolderStats {

    private int fileCount;

    private int byteCount;

    // <summary>
    //   Returns the file count.
    // </summary>
    public int GetFileCount() {
        return this.fileCount;
    }

    // <summary>
    //   Sets the file count.
    // </summary>
    public void SetFileCount(int value) {
        this.fileCount = value;
    }

    // <summary>
    //   Returns the byte count.
    // </summary>
    public int GetByteCount() {
        return this.byteCount;
    }

    // <summary>
    //   Sets the byte count.
    // </summary>
    public void SetByteCount(int value) {
        this.byteCount = value;
    }
}
