// Stand-in for the Flurry analytics service: prints each event and its parameters to the console.
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Nothing is sent to Flurry here, unlike the real SDK, which uploads events.
/// </summary>
public static class Flurry
{
	public static void LogEvent(string eventName, Dictionary<string, string> parameters)
	{
		Console.WriteLine("Flurry: " + eventName + " " + string.Join(", ", parameters.Select(parameter => parameter.Key + "=" + parameter.Value)));
	}
}
