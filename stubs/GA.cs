// Stand-in for GameAnalytics (not the plug-in itself): each design event is printed, not sent.
using System;
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				Console.WriteLine("GA event " + eventName);
			}

			public static void NewEvent(string eventName, Vector3 position)
			{
				Console.WriteLine("GA event " + eventName + " at " + position);
			}

			public static void NewEvent(string eventName, float eventValue, Vector3 position)
			{
				Console.WriteLine("GA event " + eventName + " value " + eventValue + " at " + position);
			}
		}
	}
}
