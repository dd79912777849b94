using System;
using UnityEngine;
using Xunit;

static class Frames
{
	/// <summary>
	/// Runs the engine's frames until the condition holds.
	/// </summary>
	public static void RunUntil(Func<bool> until, int maxFrames = 500)
	{
		// Each frame is 1/30 s; the condition is checked once more after the loop, so a change on
		// the last frame still counts.
		for (int i = 0; i < maxFrames && !until(); ++i)
		{
			Engine.Frame(1f / 30f);
		}
		Assert.True(until(), "did not happen within " + maxFrames + " frames");
	}
}
