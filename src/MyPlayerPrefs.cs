using UnityEngine;

/// <summary>
/// Keeps an int array in PlayerPrefs as one comma-separated string.
/// </summary>
public class MyPlayerPrefs
{
    public static void SaveIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }

    public static int[] GetIntArray(string key, int[] defaultValue)
    {
        string saved = PlayerPrefs.GetString(key, "");
        if (saved == "")
            return defaultValue;
        return System.Array.ConvertAll(saved.Split(','), int.Parse);
    }
}
