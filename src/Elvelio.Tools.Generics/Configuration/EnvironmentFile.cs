/*
 * Copies KEY=VALUE lines from a file into the process environment, and does nothing when the file
 * is missing.
 */
namespace Elvelio.Tools.Generics.Configuration;

public static class EnvironmentFile
{
    private const char EqualsSign = '=';

    public static void LoadFromFilePath(string filePath)
    {
        if (!File.Exists(filePath)) return;

        IEnumerable<string> lines = File.ReadAllLines(filePath);

        foreach (string line in lines)
        {
            // The line is split only at the first '=', so the value keeps any later '='. A line
            // with no '=', or with an empty key or value, yields one part and is skipped.
            string[] parts = line.Split(EqualsSign, 2, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length == 2)
                Environment.SetEnvironmentVariable(parts[0], parts[1]);
        }
    }
}
