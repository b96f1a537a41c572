using System.Collections.Generic;

namespace FileHandling
{
    // Keeps the game's lives and points, and saves and reads them through SaveFile's files.
    public static class FileIO
    {
        static SaveFile saveFile = new SaveFile();
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Flush()
        {
            // A key never set is not written; its Save call is skipped.
            if (values.ContainsKey("points"))
            {
                saveFile.SavePoint(values["points"]);
            }
            if (values.ContainsKey("life"))
            {
                saveFile.SaveLife(values["life"]);
            }
        }

        // 0 when nothing was saved yet, or the file was refused.
        public static int GetInt(string key)
        {
            // Any key but "points" reads the life file.
            object obj = key == "points" ? saveFile.GetPoint() : saveFile.GetLife();
            return obj is int ? (int)obj : 0;
        }
    }
}
