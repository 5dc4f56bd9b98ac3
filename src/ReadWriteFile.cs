using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The save file in persistentDataPath: line N holds the best star count of level N. A missing file
/// is created with line 1 at 0.
/// </summary>
public static class ReadWriteFile
{
	static string FilePath()
	{
		return Path.Combine(Application.persistentDataPath, "LevelStars.txt");
	}
	
	static List<string> ReadLines()
	{
		if(!File.Exists(FilePath()))
			File.WriteAllLines(FilePath(), new[] { "0" });
		return File.ReadAllLines(FilePath()).ToList();
	}
	
	public static int GetTextOfLineNumber(int lineNumber)
	{
		return int.Parse(ReadLines()[lineNumber-1]);
	}
	
	public static void AddOneToLineNumber(int lineNumber)
	{
		List<string> lines = ReadLines();
		lines[lineNumber-1] = (int.Parse(lines[lineNumber-1]) + 1).ToString();
		File.WriteAllLines(FilePath(), lines);
	}
	
	public static void NewlyUnlockedLineNumber(int lineNumber)
	{
		List<string> lines = ReadLines();
		while(lines.Count < lineNumber)
			lines.Add("0");
		File.WriteAllLines(FilePath(), lines);
	}
}//END CLASS
