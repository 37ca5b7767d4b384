using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host example as the start command does, on a PlayerPrefs file of its own.</summary>
public class Play
{
	public readonly Host Host;
	public readonly StringWriter Output = new StringWriter();
	public readonly string Prefs;

	Play(string prefs, string[] args)
	{
		Prefs = prefs ?? Path.GetTempFileName();
		if (prefs == null)
		{
			File.Delete(Prefs);
		}
		string[] all = new string[args.Length + 2];
		args.CopyTo(all, 0);
		all[args.Length] = "--prefs";
		all[args.Length + 1] = Prefs;
		Host = new Host(all, Output);
	}

	public Play(params string[] args) : this(null, args)
	{
	}

	/// <summary>A later run on the PlayerPrefs file of an earlier one.</summary>
	public static Play Again(Play earlier, params string[] args)
	{
		earlier.End();
		return new Play(earlier.Prefs, args);
	}

	/// <summary>Runs the commands and gives back the lines they printed.</summary>
	public string[] Do(string commands)
	{
		int start = Output.GetStringBuilder().Length;
		Host.Commands(commands);
		string text = Output.ToString().Substring(start).Replace("\r", "");
		return (text.EndsWith("\n") ? text.Substring(0, text.Length - 1) : text).Split('\n');
	}

	/// <summary>What one `get` or `pref` command prints.</summary>
	public string Get(string command)
	{
		string[] lines = Do(command);
		return lines[lines.Length - 1];
	}

	/// <summary>Ends the run as the end of input does: PlayerPrefs are saved.</summary>
	public void End()
	{
		Host.Run(new StringReader(string.Empty));
	}
}
