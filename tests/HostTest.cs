using System;
using System.IO;
using System.Linq;
using System.Reflection;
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

	/// <summary>A script's own field, private ones too, as a test sets up or reads its state.</summary>
	protected static FieldInfo Field(object script, string name)
	{
		return script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}
}
