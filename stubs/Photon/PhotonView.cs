// Stand-in for the Photon network library: the network identity of an object.
public class PhotonView : UnityEngine.MonoBehaviour {
}
