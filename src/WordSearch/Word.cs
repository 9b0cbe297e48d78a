namespace AllInOneWordGame.WordSearch
{
    /// <summary>
    /// One hidden word: grid coordinates of its first and last letter, and its letters
    /// comma-separated.
    /// </summary>
    [System.Serializable]
    public class Word
    {
        public int startX, startY, endX, endY;
        public string wordString;
    }

    public enum WordDirectionEnum
    {
        NORTH,
        EAST,
        SOUTH,
        WEST,
        NORTHEAST,
        SOUTHEAST,
        SOUTHWEST,
        NORTHWEST
    }
}
