/*
 * Stores arrays and Vector3 values in PlayerPrefs as single strings, joining elements with '|' for
 * numbers and bools and with a chosen separator, newline by default, for strings. Each Set returns
 * false on an empty array or when PlayerPrefs.SetString throws, and true otherwise. Each Get
 * returns an empty array when the key is missing, while the overloads taking a default value and
 * size build a filled array instead; when the key exists, the stored length wins over defaultSize.
 */
using UnityEngine;
using System.Text;
using System;

public static class PlayerPrefsX
{
    #region Vector3
    public static bool SetVector3(string key, Vector3 vector)
    {
        // Stored as a three-element float array, so it reads back through GetFloatArray under the
        // same key.
        float[] floatArray = { vector.x, vector.y, vector.z };

        return SetFloatArray(key, floatArray);
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);

        // A missing key gives an empty array, so it and any shorter stored array fall back to
        // Vector3.zero.
        if (floatArray.Length < 3)
            return Vector3.zero;

        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }
    #endregion
    #region BoolArray
    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // An empty array writes nothing and returns false, so an existing key keeps its old value.
        if (boolArray.Length == 0)
            return false;

        StringBuilder stringBuilder = new StringBuilder();

        // Joins all but the last element with '|' and appends the last one bare, so true, false
        // becomes "True|False" with no trailing separator.
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            stringBuilder.Append(boolArray[i]).Append("|");
        }
        stringBuilder.Append(boolArray[boolArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] splittedString = PlayerPrefs.GetString(key).Split('|');
            bool[] boolArray = new bool[splittedString.Length];

            for (int i = 0; i < splittedString.Length; i++)
            {
                // Convert.ToBoolean accepts the "True"/"False" text written by SetBoolArray,
                // ignoring case, and throws on any other text.
                boolArray[i] = Convert.ToBoolean(splittedString[i]);
            }

            return boolArray;
        }
        else
            return new bool[0];
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        // Presence of the key decides: an existing key returns its stored array at whatever length
        // it has, never resized to defaultSize.
        if (PlayerPrefs.HasKey(key))
            return GetBoolArray(key);
        else
        {
            bool[] boolArray = new bool[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                boolArray[i] = defaultValue;
            }

            return boolArray;
        }
    }

    #endregion

    #region IntArray
    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
            return false;

        StringBuilder stringBuilder = new StringBuilder();

        for (int i = 0; i < intArray.Length - 1; i++)
        {
            stringBuilder.Append(intArray[i]).Append("|");
        }
        // For 1, 2, 3 this stores "1|2|3".
        stringBuilder.Append(intArray[intArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] splittedString = PlayerPrefs.GetString(key).Split('|');
            int[] intArray = new int[splittedString.Length];

            for (int i = 0; i < splittedString.Length; i++)
            {
                // Convert.ToInt32 throws FormatException on text that is not an integer, and the
                // exception reaches the caller.
                intArray[i] = Convert.ToInt32(splittedString[i]);
            }

            return intArray;
        }
        else
            return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return GetIntArray(key);
        else
        {
            int[] intArray = new int[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                intArray[i] = defaultValue;
            }

            return intArray;
        }
    }

    #endregion
    #region FloatArray
    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
            return false;

        StringBuilder stringBuilder = new StringBuilder();

        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            // Floats are written with StringBuilder.Append and read back with Convert.ToSingle,
            // both in the current culture, so the decimal separator follows the device setting.
            stringBuilder.Append(floatArray[i]).Append("|");
        }
        stringBuilder.Append(floatArray[floatArray.Length - 1]);

        try
        {
            PlayerPrefs.SetString(key, stringBuilder.ToString());
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }


    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] splittedString = PlayerPrefs.GetString(key).Split('|');
            float[] floatArray = new float[splittedString.Length];

            for (int i = 0; i < splittedString.Length; i++)
            {
                floatArray[i] = Convert.ToSingle(splittedString[i]);
            }

            return floatArray;
        }
        else
            return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return GetFloatArray(key);
        else
        {
            float[] floatArray = new float[defaultSize];
            for (int i = 0; i < defaultSize; i++)
            {
                floatArray[i] = defaultValue;
            }

            return floatArray;
        }
    }
    #endregion

    #region StringArray
    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
            return false;

        try
        {
            // Elements that themselves contain the separator come back split into extra elements
            // on read.
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        // Uses '\n' as the separator, matching the GetStringArray overloads that take no
        // separator.
        if (!SetStringArray(key, '\n', stringArray))
            return false;

        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split('\n');
        }

        return new string[0];
    }

    /// <summary>
    /// Returns the stored pieces as they are; only a missing key uses defaultValue repeated
    /// defaultSize times.
    /// </summary>
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        string[] stringArray = new string[defaultSize];

        for (int i = 0; i < defaultSize; i++)
        {
            stringArray[i] = defaultValue;
        }

        return stringArray;
    }

    /// <summary>
    /// Default-filled read with the '\n' separator used by the two-argument SetStringArray.
    /// </summary>
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
    #endregion
}
