/*
 * Reports achievements through Unity's Social API. ReportAchievement looks a game name up in a
 * fixed table and, when the name is found, reports the mapped id as fully complete (100.0). Names
 * missing from the table are silently ignored.
 */
using UnityEngine;
using System.Collections.Generic;
 

public class Achievements
{
    static Dictionary<string,string> achievementCodes = new Dictionary<string, string>(){
		{"own_this","1376"},
		{"Follow_instructions","1377"},
		{"half_man","1378"},
		{"vegetables","1379"},
		{"room_for","1380"},
		{"magic","1381"},
		{"horse","1382"},
		{"sue","1383"},
		{"tower","1384"},
		{"choro","1385"},
		{"bad_city","1386"},
		{"knock","1387"},
		{"meet","1388"},
		{"house","1389"},
		{"prison","1390"},
		{"dragon","1391"},
		{"castle","1392"},
		{"bridge","1394"},
		{"war","1395"},
		{"pop","1396"},
		{"end","1397"},
    };
    /// <summary>
    /// The lookup is case-sensitive and returns null for unknown names, which ReportAchievement
    /// treats as nothing to report.
    /// </summary>
    private static string TranslateCode (string acode)
    {
        if (achievementCodes.ContainsKey (acode))
            return achievementCodes [acode];
        return null;
    }
    public static void ReportAchievement (string code, int points)
    {
        string acode = TranslateCode (code);
        if (acode != null) {
            Social.ReportProgress (acode, 100.0, null);
        }
    }
}
