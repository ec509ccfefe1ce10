using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts a new run and reads what the scripts print.</summary>
public abstract class EngineTest
{
	readonly StringWriter output = new StringWriter ();

	protected EngineTest ()
	{
		Engine.Reset ();
		Console.SetOut (output);
	}

	protected string Output { get { return output.ToString (); } }
}
