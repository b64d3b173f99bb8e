/*
 * Records the direction passed to Setup and turns the arrow image to point that way, so
 * GetDirection reports what the arrow shows.
 */
using UnityEngine;

public class DirectionButton : MonoBehaviour {
	public GameObject ArrowImage;

	private Direction _direction;

	public void Setup (Direction direction){
		_direction = direction;
		// Only the Z angle changes, and positive angles turn counter-clockwise, so LEFT is 90 and
		// RIGHT is -90.
		switch (direction) {
		case Direction.UP:
			ArrowImage.transform.eulerAngles = new Vector3 (0, 0, 0);
			break;
		case Direction.DOWN:
			ArrowImage.transform.eulerAngles = new Vector3 (0, 0, 180);
			break;
		case Direction.LEFT:
			ArrowImage.transform.eulerAngles = new Vector3 (0, 0, 90);
			break;
		case Direction.RIGHT:
			ArrowImage.transform.eulerAngles = new Vector3 (0, 0, -90);
			break;
		}
	}

	public Direction GetDirection(){
		return _direction;
	}
}
