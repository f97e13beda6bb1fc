/*
 * Reads and writes values in a Windows INI file through the kernel32 private-profile functions,
 * with the file path fixed when the object is built. Integer reads return 0 when the key is
 * missing or its text does not parse, and string reads return an empty string. All reads use a
 * 255-character buffer, so longer values come back cut short.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

public class IniFile
{
    [DllImport("kernel32")]
    private static extern long WritePrivateProfileString(
        string section, string key, string val, string filePath);

    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(
        string section, string key, string def, StringBuilder retVal, int size, string filePath);

    [DllImport("kernel32")]
    private static extern int GetPrivateProfileSection(
        string section, StringBuilder retVal, int size, string filePath);

    string _filepath = "";

    /// <summary>
    /// INIFILE CONSTRUCTOR.
    /// </summary>
    public IniFile()
    {
    }

    public IniFile(string filepathname)
    {
        _filepath = filepathname;
    }

    /// <summary>
    /// An empty path falls back to the folder holding this assembly, so IniFile("", "a.ini") points
    /// to a.ini next to this library.
    /// </summary>
    public IniFile(string path, string filename)
    {
        if (path.Length <= 0)
        {
            path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        _filepath = System.IO.Path.Combine(path, filename);
    }

    /// <summary>
    /// Check whether the Section exists in the Ini File
    /// </summary>
    public Boolean FindSection(string section)
    {
        StringBuilder retVal = new StringBuilder(255);
        // GetPrivateProfileSection returns the number of characters copied, so a section that
        // exists but holds no entries also gives false.
        int ret = GetPrivateProfileSection(section, retVal, 255, _filepath);
        return ret > 0;
    }

    /// <summary>
    /// Read Data Value From the Ini File
    /// </summary>
    public int GetValue(string section, string key)
    {
        StringBuilder buffer = new StringBuilder(255);

        int length = GetPrivateProfileString(section, key, "", buffer, 255, _filepath);
        var value = 0;
        if (length > 0)
        {
            // A failed parse leaves value at 0, so text such as 12a and a missing key both read as
            // 0.
            int.TryParse(buffer.ToString(), out value);
        }
        return value;
    }

    /// <summary>
    /// Read Data Value From the Ini File
    /// </summary>
    public string GetString(string section, string key)
    {
        StringBuilder buffer = new StringBuilder(255);

        GetPrivateProfileString(section, key, "", buffer, 255, _filepath);

        return buffer.ToString();
    }

    /// <summary>
    /// Write Data to the INI File
    /// </summary>
    public void SetValue(string section, string key, int value)
    {
        WritePrivateProfileString(section, key, value.ToString(), _filepath);
    }

    /// <summary>
    /// Write Data to the INI File
    /// </summary>
    public void SetString(string section, string key, string value)
    {
        WritePrivateProfileString(section, key, value, _filepath);
    }
}
