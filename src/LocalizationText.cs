using System.Collections.Generic;

/// <summary>
/// 文字表: Key Value
/// </summary>
public static class LocalizationText
{
    private static Dictionary<string, string> texts;

    public static string GetText(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string>();
            foreach (List<string> row in ConfigList.ReadTable("Localization"))
            {
                texts[row[0]] = row[1];
            }
        }
        return texts[key];
    }
}
