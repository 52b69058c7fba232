/*
 * Keeps one or two line renderers attached to a draggable point and rebuilds their polygon
 * colliders so circles can detect the lines. Update writes this transform's position into one
 * endpoint of each line, chosen by isLn1Active and isLn2Active. setCollider runs at Start and on
 * every drag and turns each line into a thin quad. On touch release the controller checks whether
 * every circle is covered.
 */
using System.Collections.Generic;
using UnityEngine;

public class Level060Point : MonoBehaviour {
	
	public LineRenderer ln1;
	public LineRenderer ln2;
	private PolygonCollider2D col;
	private Level060Controller controller;
	public bool isLn1Active;
	public bool isLn2Active;
	private List<Vector2> positions = new List<Vector2>();

	void Start () {
		controller = FindObjectOfType<Level060Controller> ();
		col = ln1.gameObject.GetComponent<PolygonCollider2D> ();
		setCollider ();
	}

	void OnTouchDrag (Vector2 pos) {
		setCollider ();
	}

	void OnTouchUp() {
		controller.checkFinish ();
	}

	private void setCollider() {
		// positions is reused for both lines, so it is cleared before each quad is built.
		positions.Clear ();
		col = ln1.gameObject.GetComponent<PolygonCollider2D> ();
		// Each line becomes a thin quad: both endpoints offset by ±0.05 across the line, e.g.
		// endpoints (0,0) and (1,0) give (0,0.05), (0,-0.05), (1,-0.05), (1,0.05).
		Vector2 side = new Vector2(ln1.GetPosition (0).y - ln1.GetPosition (1).y, ln1.GetPosition (1).x - ln1.GetPosition (0).x).normalized * 0.05f;
		positions.Add(new Vector2(ln1.GetPosition (0).x + side.x, ln1.GetPosition (0).y + side.y));
		positions.Add(new Vector2(ln1.GetPosition (0).x - side.x, ln1.GetPosition (0).y - side.y));
		positions.Add(new Vector2(ln1.GetPosition (1).x - side.x, ln1.GetPosition (1).y - side.y));
		positions.Add(new Vector2(ln1.GetPosition (1).x + side.x, ln1.GetPosition (1).y + side.y));
		col.points = positions.ToArray();
		positions.Clear ();

		// A point with only ln1 builds a single collider.
		if (ln2 != null) {
			col = ln2.gameObject.GetComponent<PolygonCollider2D> ();
			side = new Vector2(ln2.GetPosition (0).y - ln2.GetPosition (1).y, ln2.GetPosition (1).x - ln2.GetPosition (0).x).normalized * 0.05f;
			positions.Add(new Vector2(ln2.GetPosition (0).x + side.x, ln2.GetPosition (0).y + side.y));
			positions.Add(new Vector2(ln2.GetPosition (0).x - side.x, ln2.GetPosition (0).y - side.y));
			positions.Add(new Vector2(ln2.GetPosition (1).x - side.x, ln2.GetPosition (1).y - side.y));
			positions.Add(new Vector2(ln2.GetPosition (1).x + side.x, ln2.GetPosition (1).y + side.y));
			col.points = positions.ToArray();
		}
	}

	void Update () {
		if (ln1 != null && ln2 != null) {
			// ln1 active alone: this point is ln1's start and ln2's end.
			if (isLn1Active && !isLn2Active) {
				ln1.SetPosition (0, new Vector3(this.transform.position.x, this.transform.position.y, ln1.GetPosition(0).z));
				ln2.SetPosition (1, new Vector3(this.transform.position.x, this.transform.position.y, ln2.GetPosition(1).z));
			}
			else if (isLn1Active && isLn2Active) {
				ln1.SetPosition (0, new Vector3(this.transform.position.x, this.transform.position.y, ln1.GetPosition(0).z));
				ln2.SetPosition (0, new Vector3(this.transform.position.x, this.transform.position.y, ln2.GetPosition(0).z));
			}
			else if (!isLn1Active && !isLn2Active) {
				ln1.SetPosition (1, new Vector3(this.transform.position.x, this.transform.position.y, ln1.GetPosition(1).z));
				ln2.SetPosition (1, new Vector3(this.transform.position.x, this.transform.position.y, ln2.GetPosition(1).z));
			}
		}
		else {
			// Without ln2, the point always drives ln1's start, whatever the flags say.
			ln1.SetPosition (0, new Vector3(this.transform.position.x, this.transform.position.y, ln1.GetPosition(0).z));
		}
	}
}
