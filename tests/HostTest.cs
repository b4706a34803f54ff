using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with a fresh PlayerPrefs file and reads what the host prints.</summary>
public abstract class HostTest
{
	readonly StringWriter printed = new StringWriter();

	protected HostTest()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(printed);
	}

	/// <summary>Runs the host's commands, one a line, and returns what they printed.</summary>
	protected string Do(string commands)
	{
		printed.GetStringBuilder().Clear();
		foreach (string line in commands.Split('\n'))
			Program.Command(line);
		return printed.ToString();
	}

	protected static GameObject Find(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}
}
