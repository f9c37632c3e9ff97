// Stand-in for the phone's share-sheet plug-in: what would be shared is one line on standard output.
using System;

public static class SocialNetworks
{
	public static void ShareURL (string title, string url)
	{
		Console.WriteLine ("ShareURL: " + title + " " + url);
	}
}
