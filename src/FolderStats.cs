// <summary>
//   The counts reported for an indexed folder.
// </summary>

public struct FolderStats {

    private int addedCount;

    private int deletedCount;

    // <summary>
    //   Returns the added file count.
    // </summary>
    public int GetAddedCount() {
        return this.addedCount;
    }

    // <summary>
    //   Sets the added file count.
    // </summary>
    public void SetAddedCount(int value) {
        this.addedCount = value;
    }

    // <summary>
    //   Returns the deleted file count.
    // </summary>
    public int GetDeletedCount() {
        return this.deletedCount;
    }

    // <summary>
    //   Sets the deleted file count.
    // </summary>
    public void SetDeletedCount(int value) {
        this.deletedCount = value;
    }
}
