// Plain stand-in of the Flurry analytics plug-in: each call is printed, nothing is sent.
using System;

public class FlurryAndroid {
	public static void onStartSession (string apiKey, bool captureUncaughtExceptions, bool useHttps) {
		Console.WriteLine ("Flurry session start");
	}

	public static void logEvent (string eventName) {
		Console.WriteLine ("Flurry event: " + eventName);
	}

	public static void onEndSession () {
		Console.WriteLine ("Flurry session end");
	}
}
