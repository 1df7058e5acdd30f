/*
 * Forms one node of the room graph, with optional left, down and right links; a null link hides
 * that arrow in GameManager.
 */
using UnityEngine;

public class Room : MonoBehaviour {
	[SerializeField]
	private Room leftRoom;
	[SerializeField]
	private Room downRoom;
	[SerializeField]
	private Room rightRoom;

	public Room LeftRoom {
		get {
			return leftRoom;
		}
	}

	public Room DownRoom {
		get {
			return downRoom;
		}
	}

	public Room RightRoom {
		get {
			return rightRoom;
		}
	}
}
