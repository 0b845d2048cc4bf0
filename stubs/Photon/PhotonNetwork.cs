// Stand-in for the Photon network library: an offline game, hosted on this machine.
public static class PhotonNetwork {
	public static bool isMasterClient { get { return true; } }
}
