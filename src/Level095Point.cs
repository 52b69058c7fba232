/*
 * Each point owns a line, ln1, whose thin polygon trigger follows it, and while isLn1Active the
 * line's far end tracks the dragged colliderMain. The first point touched becomes startClickedObj
 * and starts drawing. On reaching an unused point, setLinePos pins the active line onto it,
 * provided that line belongs to a point whose name lacks this point's first three characters, and
 * drawing passes to this point. When all but one point are used, only a return to startClickedObj
 * closes the loop and calls checkFinish. A red line, which sets isLineCollised, blocks any
 * connection.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level095Point : MonoBehaviour {

	public GameObject colliderMain;
	public LineRenderer ln1;
	/// <summary>
	/// Polygon trigger on the line's object, rebuilt by setCollider whenever the line changes.
	/// </summary>
	private PolygonCollider2D col;
	public bool isLn1Active;
	public bool isLineCollised;
	private Level095Controller controller;
	/// <summary>
	/// Scratch list that setCollider reuses for the four quad corners.
	/// </summary>
	List<Vector2> positions = new List<Vector2>();
	public bool isUsed;
	/// <summary>
	/// Half-width of the line's trigger quad.
	/// </summary>
	private float delta = 0.01f;
	/// <summary>
	/// Objects the line trigger currently overlaps; the line turns back to magenta only when the
	/// last one leaves.
	/// </summary>
	private List<GameObject> arrCollisedObjects = new List<GameObject>();
	/// <summary>
	/// Set when this point's line is pinned: its own position minus the end point's position, for
	/// example (2,1) - (0,1) = (2,0).
	/// </summary>
	public Vector3 distance;
	void Start () {
		controller = FindObjectOfType<Level095Controller> ();
		col = ln1.gameObject.GetComponent<PolygonCollider2D> ();
		// Starts with a zero-length line and a matching collider.
		updateLine ();
	}

	public void updateLine()
	{
		ln1.SetPosition (0, new Vector3 (transform.position.x, transform.position.y, ln1.GetPosition (0).z));
		ln1.SetPosition (1, new Vector3 (transform.position.x, transform.position.y, ln1.GetPosition (1).z));
		setCollider ();
	}

	void OnTouchDown(Vector2 pos)
	{
		// Counts every touch-down on any point; the drag below follows only while the count is
		// exactly 1.
		controller.touchCount++;

		// Only the first touch-down moves colliderMain onto this point and runs checkColision
		// directly; later points are reached through Level095Collider's trigger.
		if (!controller.isActivated) {
			colliderMain.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, colliderMain.transform.position.z);
			controller.isActivated = true;
			checkColision ();
		}
	}


	void OnTouchDrag(Vector2 pos)
	{
		if (controller.touchCount == 1) {
			// Converts the screen touch to world x and y, keeping colliderMain's own z.
			colliderMain.transform.position = new Vector3 (Camera.main.ScreenToWorldPoint (pos).x, Camera.main.ScreenToWorldPoint (pos).y, colliderMain.transform.position.z);
		}
	}

	public void checkColision()
	{
		controller.clickAudio.Play ();

		int count = 0;
		for (int i = 0; i < controller.arrCircles.Length; i++) {
			if (controller.arrCircles [i].GetComponent<Level095Point> ().isUsed) {
				count++;
			}
		}

		// With n circles, the closing rule applies once n - 1 are used, for example 5 of 6.
		if (count == controller.arrCircles.Length - 1) {
			int totalCount = 0;
			for (int i = 0; i < controller.arrCircles.Length; i++) {
				if (controller.arrCircles [i].GetComponent<Level095Point> ().isLn1Active) {
					// The active line counts only if its owner's name lacks this point's first
					// three characters, the line is not red, and this point is where the chain
					// began.
					if(!controller.arrCircles[i].name.Contains(gameObject.name.Substring(0,3)) && !controller.arrCircles[i].GetComponent<Level095Point>().isLineCollised && controller.startClickedObj.name == gameObject.name)
					{
						controller.arrCircles[i].GetComponent<Level095Point>().distance = controller.arrCircles[i].transform.position - gameObject.transform.position;
						
						controller.arrCircles[i].GetComponent<Level095Point>().setLinePosition(gameObject.transform.position);
						controller.arrCircles[i].GetComponent<Level095Point>().isLn1Active = false;
						controller.arrCircles[i].GetComponent<Level095Point>().isUsed = true;
							controller.checkFinish();
					}
					totalCount++;
				}
			}
		} else {
			// Used points are ignored. With no start point yet, this one begins the chain;
			// otherwise it tries to take over the active line.
			if(!isUsed)
			{
				if(controller.startClickedObj == null)
				{
					isLn1Active = true;
					controller.startClickedObj = gameObject;
				}
				else
				{
					setLinePos();
				}
			}

		}

	}

	public void setLinePosition(Vector2 pos)
	{
		// Start stays on this point; end is pinned to pos and the trigger quad is rebuilt to
		// match.
		ln1.SetPosition (0, new Vector3 (transform.position.x, transform.position.y, ln1.GetPosition (0).z));
		ln1.SetPosition (1, new Vector3 (pos.x, pos.y, ln1.GetPosition (1).z));
		setCollider ();
	}

	public void setLinePos()
	{
		int count = 0;
		for (int i = 0; i < controller.arrCircles.Length; i++) {
			if (controller.arrCircles [i].GetComponent<Level095Point> ().isLn1Active) {
				// Uses the same name and red-line checks as the closing rule, but any point may be
				// the target.
				if(!controller.arrCircles[i].name.Contains(gameObject.name.Substring(0,3)) && !controller.arrCircles[i].GetComponent<Level095Point>().isLineCollised)
				{
					controller.arrCircles[i].GetComponent<Level095Point>().distance = controller.arrCircles[i].transform.position - gameObject.transform.position;
					controller.arrCircles[i].GetComponent<Level095Point>().setLinePosition(gameObject.transform.position);
					controller.arrCircles[i].GetComponent<Level095Point>().isLn1Active = false;
					controller.arrCircles[i].GetComponent<Level095Point>().isUsed = true;
					// This point takes over drawing, and the pinned point is recorded as the
					// latest in arrActivePoints.
					isLn1Active = true;
					controller.arrActivePoints.Add(controller.arrCircles[i]);
				}
				count++;
			}
		}

		// With no active line, this point just starts drawing; if a line is active but fails the
		// checks, nothing changes.
		if (count == 0) {
			isLn1Active = true;
		}
	}


	void OnTriggerEnter2D(Collider2D col)
	{
		// A drawing line touching a point of the same sign turns red.
		if ((gameObject.name.Contains ("plus") && col.gameObject.name.Contains ("plus")  && isLn1Active ) || (gameObject.name.Contains ("minuse") && col.gameObject.name.Contains ("minuse") && isLn1Active)) {
			ln1.startColor = Color.red;
			ln1.endColor = Color.red;
			isLineCollised = true;
			if(!arrCollisedObjects.Contains(col.gameObject))
				arrCollisedObjects.Add(col.gameObject);
		} else {
			if(controller.arrActivePoints.Count > 0)
			{
				// Name length of the latest connected point, used to take its last character.
				int count = controller.arrActivePoints[controller.arrActivePoints.Count-1].name.Length;

				// A line is red only when its name's last character differs from the latest
				// point's last character; for example, names ending in 2 and 2 are ignored.
				if (col.gameObject.name.Contains ("line") && isLn1Active && !col.gameObject.name.Substring(col.gameObject.name.Length-1,1).Equals(controller.arrActivePoints[controller.arrActivePoints.Count-1].name.Substring(count-1, 1)) ) {
					ln1.startColor = Color.red;
					ln1.endColor = Color.red;
					isLineCollised = true;
					if(!arrCollisedObjects.Contains(col.gameObject))
						arrCollisedObjects.Add(col.gameObject);
				}
				
				
			}

		}

	}

	void OnTriggerExit2D(Collider2D col)
	{
		// && binds tighter than ||, so the first clause reads (a line object AND drawing).
		if (col.gameObject.name.Contains ("line") && isLn1Active || ( gameObject.name.Contains ("plus") && col.gameObject.name.Contains ("plus")  && isLn1Active ) || (gameObject.name.Contains ("minuse") && col.gameObject.name.Contains ("minuse") && isLn1Active)) {

			// Only the final overlap leaving restores magenta and clears isLineCollised; otherwise
			// the object is just dropped from the list.
			if(arrCollisedObjects.Count == 1 && arrCollisedObjects.Contains(col.gameObject))
			{
				ln1.startColor = Color.magenta;
				ln1.endColor = Color.magenta;
				isLineCollised = false;
				if(arrCollisedObjects.Contains(col.gameObject))
					arrCollisedObjects.Remove(col.gameObject);
			}
			else
			{
				if(arrCollisedObjects.Contains(col.gameObject))
				arrCollisedObjects.Remove(col.gameObject);
			}


		}

	}

	/// <summary>
	/// Builds a thin quad around the line, offset ±0.01 across it, so the trigger follows it;
	/// e.g. (0,0)-(1,0) gives (0,0.01),(0,-0.01),(1,-0.01),(1,0.01).
	/// </summary>
	private void setCollider()
	{
		positions.Clear ();
		col = ln1.gameObject.GetComponent<PolygonCollider2D> ();
		// side is the line direction turned 90° and scaled to delta; a zero-length line normalizes
		// to zero, so all four corners coincide.
		Vector2 side = new Vector2 (ln1.GetPosition (0).y - ln1.GetPosition (1).y, ln1.GetPosition (1).x - ln1.GetPosition (0).x).normalized * delta;
		positions.Add (new Vector2 (ln1.GetPosition (0).x + side.x, ln1.GetPosition (0).y + side.y));
		positions.Add (new Vector2 (ln1.GetPosition (0).x - side.x, ln1.GetPosition (0).y - side.y));
		positions.Add (new Vector2 (ln1.GetPosition (1).x - side.x, ln1.GetPosition (1).y - side.y));
		positions.Add (new Vector2 (ln1.GetPosition (1).x + side.x, ln1.GetPosition (1).y + side.y));
		col.points = positions.ToArray ();
	}

	// Update is called once per frame
	void Update () {
		// While drawing, the line's end follows colliderMain every frame.
		if (isLn1Active) {
			ln1.SetPosition (1, new Vector3 (colliderMain.transform.position.x, colliderMain.transform.position.y, ln1.GetPosition (1).z));
			setCollider ();
		}
	}
}
