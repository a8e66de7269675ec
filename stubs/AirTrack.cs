// Stand-in for the AirTrack install-tracking plug-in (not its code): it shows the player nothing,
// so starting it does nothing here.
public static class AirTrackPlugin
{
	public static void start()
	{
	}
}
