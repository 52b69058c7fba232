/*
 * Scripted play-throughs of logic-puzzle levels 33 to 45, each building just the pieces its
 * controller reads, then driving taps, drags and time steps and checking the resulting state. Box
 * puts a BoxCollider2D first in the component list and gives it a square size, and SelfButton adds
 * a TouchListener that passes the object itself to a named controller method, so the controller
 * can tell which piece was touched. Many tests first make a move that breaks the puzzle's rule,
 * check that nothing lasting happened, and then play the solving moves. Grid and ring coordinates
 * are built from small coordinate arrays so piece positions can be compared exactly.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class Levels033_045Tests {
	/// <summary>
	/// Prepend places BoxCollider2D ahead of the extra types, so Box("c", 0, 0, 0.9f,
	/// typeof(SpriteRenderer)) asks Make for a collider and then a renderer, and the collider is
	/// then sized 0.9 by 0.9.
	/// </summary>
	static GameObject Box (string name, float x, float y, float size, params Type[] more) {
		GameObject go = Make(name, x, y, more.Prepend(typeof(BoxCollider2D)).ToArray());
		go.GetComponent<BoxCollider2D>().size = new Vector2(size, size);
		return go;
	}

	/// <summary>
	/// An 0.8 box whose tap calls method on c with the tapped object as its argument.
	/// </summary>
	static GameObject SelfButton (string name, float x, float y, MonoBehaviour c, string method, params Type[] more) {
		GameObject go = Box(name, x, y, 0.8f, more);
		go.Add<TouchListener>().Wire(c, method, go);
		return go;
	}

	[Fact]
	public void Level033_TileClaimsItsSquaresInLine () {
		Level033Controller c = null;
		Exit exit = null;
		GameObject romb = null, s1 = null, s2 = null;
		Scene(() => {
			exit = Door();
			c = Level<Level033Controller>();
			c.desk = Make("desk", 0, 0);
			// The line is given two points before the minigame starts.
			c.lineRender = Make("line", 5, 5, typeof(LineRenderer)).GetComponent<LineRenderer>();
			c.lineRender.positionCount = 2;
			// A 3-wide box at x = 1 covering both squares, drawn at sorting order 5 above them; it
			// is checked to become active once the puzzle is solved.
			c.touchOffCollider = Box("touchOff", 1, 0, 3, typeof(SpriteRenderer));
			c.touchOffCollider.GetComponent<SpriteRenderer>().sortingOrder = 5;
			c.lineCollider = Make("lineCollider", 0, -3, typeof(CircleCollider2D), typeof(Level033Collider)).GetComponent<Level033Collider>();
			c.lineCollider.GetComponent<CircleCollider2D>().radius = 0.1f;
			// Label "2" is the number of squares this tile must claim; Level033Romb reads it
			// through the label field.
			romb = Box("romb", 0, 0, 0.7f, typeof(SpriteRenderer), typeof(Text), typeof(Level033Romb));
			romb.GetComponent<Level033Romb>().label = romb.GetComponent<Text>();
			romb.GetComponent<Text>().text = "2";
			c.arrRombs = new[] { romb };
			s1 = Box("square1", 0.8f, 0, 0.7f, typeof(SpriteRenderer), typeof(Level033Square));
			s2 = Box("square2", 1.6f, 0, 0.7f, typeof(SpriteRenderer), typeof(Level033Square));
			Button("board", 0, -4, c, "openMiniGame");
		});
		Tap(GameObject.Find("board"));
		Run(0.6f);
		// Dragging onto the adjacent square drops the label to "1".
		Drag(romb, s1.transform.position);
		Assert.Equal("1", romb.GetComponent<Text>().text);
		// Tapping the claimed square releases it: the label returns to "2" and no square stays
		// activated.
		Tap(s1);
		Assert.Equal("2", romb.GetComponent<Text>().text);
		Assert.Equal(0, c.activatedSqare);
		// Dragging straight to the far square claims both squares in the line, which solves the
		// level.
		Drag(romb, s2.transform.position);
		Assert.True(c.touchOffCollider.activeSelf);
		Run(2.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level034_StonesSwapSprites () {
		Level034Controller c = null;
		Exit exit = null;
		GameObject a = null, b = null;
		Scene(() => {
			exit = Door();
			c = Level<Level034Controller>();
			c.centerDiamond = Make("diamond", 0, 2);
			c.topCollider = Box("topCollider", 0, 0, 3).Off();
			a = SelfButton("a", -1, 0, c, "clickToStone", typeof(SpriteRenderer), typeof(Level034Stone));
			b = SelfButton("b", 1, 0, c, "clickToStone", typeof(SpriteRenderer), typeof(Level034Stone));
			// Each stone starts showing the other's sprite name, so a swap puts both right.
			a.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "b" };
			b.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "a" };
			c.arrStones = new[] { a, b };
		});
		// Tapping the same stone twice leaves its sprite as it was and the centre diamond shown.
		Tap(a);
		Tap(a);
		Run(1.1f);
		Assert.Equal("b", a.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(c.centerDiamond.activeSelf);
		Tap(a);
		Tap(b);
		Run(5.1f);
		Assert.Equal("a", a.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(c.centerDiamond.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level035_ChainRunsThroughEveryFigure () {
		Level035Controller c = null;
		Exit exit = null;
		GameObject[] f = null;
		Scene(() => {
			exit = Door();
			c = Level<Level035Controller>();
			// Positions follow (min(i, 1), i / 2): f0 at (0, 0), f1 at (1, 0), f2 at (1, 1).
			f = c.arrFigures = Enumerable.Range(0, 3).Select(i => SelfButton("f" + i, Math.Min(i, 1), i / 2, c, "clickToFigure", typeof(Level035Figure))).ToArray();
			// Each entry is split at the space into colour and shape: f2 shares neither with f0,
			// f1 shares red with f0, and f2 shares square with f1.
			string[] kinds = { "red circle", "red square", "blue square" };
			for (int i = 0; i < 3; i++) {
				f[i].GetComponent<Level035Figure>().figureColor = kinds[i].Split(' ')[0];
				f[i].GetComponent<Level035Figure>().figureType = kinds[i].Split(' ')[1];
			}
			f[0].GetComponent<Level035Figure>().isActive = true;
			f[0].GetComponent<Level035Figure>().crest = Make("crest", 0, 0, typeof(SpriteRenderer));
			c.activeFigure = f[0];
		});
		// Jumping straight from f0 to f2 is refused: f2 stays inactive and f0 stays the active
		// figure.
		Tap(f[2]);
		Assert.False(f[2].GetComponent<Level035Figure>().isActive);
		Assert.Same(f[0], c.activeFigure);
		Tap(f[1]);
		Tap(f[2]);
		Run(4);
		Assert.True(f[1].GetComponent<Level035Figure>().isSeleted);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level037_AllPairsFoundOpenTheDoor () {
		Level037Controller c = null;
		Exit exit = null;
		Scene(() => {
			exit = Door();
			c = Level<Level037Controller>();
			// Template cell placed at x = 10, away from the board, alongside the plate and picture
			// templates.
			c.cell = SelfButton("cell", 10, 0, c, "clickToCell", typeof(SpriteRenderer));
			c.cell.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			c.cell.GetComponent<SpriteRenderer>().sortingOrder = 2;
			c.main_plate = Make("plate", 10, 0, typeof(SpriteRenderer));
			// Nine pictures named "0picture" to "8picture".
			c.arrPictures = Enumerable.Range(0, 9).Select(i => Make(i + "picture", 10, 0, typeof(SpriteRenderer))).ToArray();
			c.bigCollider = Box("bigCollider", 0, 1, 6).Off();
		});
		// After 0.2 s, the controller's children that carry a TouchListener are taken as board
		// cells and grouped by the name of their first child, so each group is one picture.
		Run(0.2f);
		GameObject[][] pairs = Enumerable.Range(0, c.transform.childCount).Select(i => c.transform.GetChild(i).gameObject)
			.Where(g => g.GetComponent<TouchListener>() != null).GroupBy(g => g.transform.GetChild(0).name).Select(g => g.ToArray()).ToArray();
		Assert.Equal(9, pairs.Length);
		// Taps a, waits 0.25 s, taps b, then waits long enough for the pair to resolve.
		void Pick (GameObject a, GameObject b, float wait = 0.7f) {
			Tap(a);
			Run(0.25f);
			Tap(b);
			Run(wait);
		}
		// A mismatched pair from two groups is turned back: after 1.1 s both colliders are on
		// again and sorting order is back to 2.
		Pick(pairs[0][0], pairs[1][0], 1.1f);
		Assert.True(pairs[0][0].GetComponent<BoxCollider2D>().enabled && pairs[1][0].GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(2, pairs[0][0].GetComponent<SpriteRenderer>().sortingOrder);
		foreach (GameObject[] g in pairs) {
			// Pairs g[0]-g[1], g[2]-g[3], g[4]-g[5], so every group must hold at least six cells.
			for (int i = 0; i < 6; i += 2) {
				Pick(g[i], g[i + 1]);
			}
		}
		Run(3);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level038_RingTurnsTheGrayCircleHome () {
		Level038Controller c = null;
		Exit exit = null;
		GameObject gray = null, ring = null, broken = null, finish = null;
		Scene(() => {
			exit = Door();
			c = Level<Level038Controller>();
			c.bigCollider = Box("bigCollider", 0, 0, 6).Off();
			c.colliders = Make("colliders", 4, 0, typeof(Rigidbody2D), typeof(Level038Collider));
			c.colliders.GetComponent<Rigidbody2D>().isKinematic = true;
			// Six points 60 degrees apart on a unit circle, starting at (1, 0); the collider ring
			// is the same shape shifted 4 to the right.
			float[] xs = { 1, 0.5f, -0.5f, -1, -0.5f, 0.5f }, ys = { 0, 0.866f, 0.866f, 0, -0.866f, -0.866f };
			for (int i = 0; i < 6; i++) {
				Box("colider" + (i + 1), 4 + xs[i], ys[i], 0.2f).Under(c.colliders).Off();
				GameObject circle = Box(i == 0 ? "gray_circle" : "blue_circle" + i, xs[i], ys[i], 0.3f);
				// Keeps only the first circle created, the gray one at (1, 0).
				gray = gray ?? circle;
			}
			// The finish sits at the second point, (0.5, 0.866).
			finish = Box("finish", xs[1], ys[1], 0.3f, typeof(Level038FinishCollider));
			c.arrFinishColliders = new[] { finish };
			ring = SelfButton("ring", 0, 0, c, "clickToButton");
			broken = SelfButton("ring2", 0, -1.732f, c, "clickToButton");
		});
		// The lower ring at (0, -1.732) is tapped first and leaves the gray circle at (1, 0).
		Tap(broken);
		Run(1);
		Assert.True(gray.transform.position == new Vector3(1, 0, 0));
		// Tapping the centre ring brings the gray circle onto the finish within 4 s.
		Tap(ring);
		Run(4);
		Assert.True(finish.GetComponent<Level038FinishCollider>().isCollised);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level039_EverySafeCellOpened () {
		Level039Controller c = null;
		Exit exit = null;
		GameObject[] cells = null;
		Scene(() => {
			exit = Door();
			c = Level<Level039Controller>();
			// The Animator starts disabled so its switching on can be checked.
			c.gameObject.AddComponent<Animator>().enabled = false;
			c.bigCollider = Box("bigCollider", 0, 0, 6).Off();
			// Cells at x = -1, 0 and 1; the middle one is the bomb.
			cells = c.arrCells = Enumerable.Range(0, 3).Select(i => Box("cell" + i, i - 1, 0, 0.9f, typeof(SpriteRenderer), typeof(Level039Square))).ToArray();
			cells[1].GetComponent<Level039Square>().isBomb = true;
			foreach (GameObject cell in cells) {
				cell.GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
		});
		// Revealing the bomb turns the Animator on within 0.5 s; a second later the safe cell is
		// back at sorting order 1 and the blocking collider is off.
		Tap(cells[0]);
		Tap(cells[1]);
		Run(0.5f);
		Assert.True(c.GetComponent<Animator>().enabled);
		Run(1);
		Assert.Equal(1, cells[0].GetComponent<SpriteRenderer>().sortingOrder);
		Assert.False(c.bigCollider.activeSelf);
		// Opening both safe cells solves the level, after which the bomb cell has sorting order 0.
		Tap(cells[0]);
		Tap(cells[2]);
		Run(3.6f);
		Assert.Equal(0, cells[1].GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level040_CircleSlidesOverEverySquare () {
		Level040Controller c = null;
		Exit exit = null;
		GameObject[] sq = null;
		Scene(() => {
			exit = Door();
			c = Level<Level040Controller>();
			c.bigCollider = Box("bigCollider", 0, 0, 6).Off();
			// Squares at (i % 2, i / 2): 0 at (0, 0), 1 at (1, 0), 2 at (0, 1), 3 at (1, 1).
			sq = c.arrSquares = new[] { 0, 1, 2, 3 }.Select(i => Box("square" + i, i % 2, i / 2, 0.9f, typeof(Level040Cell))).ToArray();
			c.blueCircle = Make("blueCircle", 3, -2, typeof(Rigidbody2D), typeof(Level040Main));
			c.blueCircle.GetComponent<Rigidbody2D>().isKinematic = true;
			c.blueCircleCollider = Make("probe", 3, -2, typeof(BoxCollider2D)).Under(c.blueCircle).Off();
			// The probe is 2.5 long and offset by half that, so it reaches 2.5 units to the right
			// of the circle's centre.
			c.blueCircleCollider.GetComponent<BoxCollider2D>().size = new Vector2(2.5f, 0.2f);
			c.blueCircleCollider.GetComponent<BoxCollider2D>().offset = new Vector2(1.25f, 0);
			c.startLittleCircle = Make("start", 3, -2);
			c.grayCircle = Make("grayCircle", 5, 5);
			c.line = Make("line", 0, 0, typeof(LineRenderer));
		});
		// The first tap puts the circle on square 0, and the diagonal tap on square 3 leaves it
		// there.
		Tap(sq[0]);
		Tap(sq[3]);
		Run(0.2f);
		Assert.True(c.blueCircle.transform.position == sq[0].transform.position);
		// Right, up, then left: each step goes to a neighbouring square, and all four squares are
		// covered.
		foreach (int i in new[] { 1, 3, 2 }) {
			Tap(sq[i]);
			Run(0.2f);
			Assert.True(c.blueCircle.transform.position == sq[i].transform.position);
		}
		Run(3.3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level042_SoapsSwappedOntoTheirDishes () {
		Level042Controller c = null;
		Exit exit = null;
		GameObject[] soaps = null;
		Scene(() => {
			exit = Door();
			c = Level<Level042Controller>();
			c.bigCollider = Box("bigCollider", 0, 0, 6).Off();
			string[] colors = { "red", "blue", "green" };
			// Dishes: red at (0, 0), blue at (1, 0), green at (0, 2). Soaps start with red and
			// blue swapped and green already on its dish.
			float[] xs = { 0, 1, 0 }, ys = { 0, 0, 2 }, soapX = { 1, 0, 0 };
			soaps = c.arrSoaps = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				Box("SoapDish_" + colors[i], xs[i], ys[i], 0.8f, typeof(Level042SoapDish)).GetComponent<Level042SoapDish>().trueSoupColor = colors[i];
				soaps[i] = Box("soap_" + colors[i], soapX[i], ys[i], 0.8f, typeof(SpriteRenderer), typeof(Level042Soap));
				soaps[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
		});
		// Picking red and then the green soap ends with green white, red not white, and red still
		// at (1, 0).
		Tap(soaps[0]);
		Tap(soaps[2]);
		Run(1);
		Assert.True(soaps[2].GetComponent<SpriteRenderer>().color == Color.white);
		Assert.False(soaps[0].GetComponent<SpriteRenderer>().color == Color.white);
		Assert.True(soaps[0].transform.position == new Vector3(1, 0, 0));
		// Tapping blue swaps it with red, so all three soaps report isTruePos.
		Tap(soaps[1]);
		Run(3.9f);
		Assert.True(soaps.All(s => s.GetComponent<Level042Soap>().isTruePos));
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level043_BallFillsEveryHexagon () {
		Level043Controller c = null;
		Exit exit = null;
		GameObject[] arrows = null;
		Scene(() => {
			exit = Door();
			c = Level<Level043Controller>();
			// Hexagon template parked at (10, 10).
			c.figura = Box("hexagon", 10, 10, 0.36f, typeof(SpriteRenderer), typeof(Level043Hexagon));
			c.hexagonContainer = Make("hexagons", 0, 0).Off();
			c.emptyBall = Make("emptyBall", 10, 10).Off();
			c.blackCircle = Make("blackCircle", 10, 10);
			c.ball = Make("ball", 0, 0, typeof(Rigidbody2D), typeof(Level043Ball));
			c.ball.GetComponent<Rigidbody2D>().isKinematic = true;
			c.colliderContainer = Make("colliderContainer", 0, 0).Under(c.ball);
			c.ballCollider = c.ball.GetComponent<Level043Ball>().ballCollider = Box("ballCollider", 0, 0, 0.1f).Under(c.colliderContainer);
			// Six neighbour offsets around the ball: two at plus or minus 0.51 horizontally and
			// four diagonal at (plus or minus 0.255, plus or minus 0.38).
			float[] dx = { 0.51f, -0.51f, 0.255f, -0.255f, 0.255f, -0.255f }, dy = { 0, 0, 0.38f, 0.38f, -0.38f, -0.38f };
			arrows = c.arrArrows = Enumerable.Range(0, 6).Select(i => Box("arrow", dx[i], dy[i], 0.2f, typeof(SpriteRenderer), typeof(Animator), typeof(Level043Arrow)).Under(c.ball)).ToArray();
			for (int i = 0; i < 6; i++) {
				// Rotation uses the negated offset, so each arrow faces the ball's centre; arrow 1
				// at (-0.51, 0) gets atan2(0, 0.51) = 0 degrees.
				arrows[i].transform.rotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(-dy[i], -dx[i]) * 180 / Math.PI));
				arrows[i].GetComponent<SpriteRenderer>().sortingOrder = 2;
			}
			// The ball and its arrows start inactive.
			c.ball.Off();
			// Rows of 8, 9, 8 and 7 cells; a "break" box is placed one 0.51 step left of each
			// row's first x and rowN steps right of it.
			float[] rowX = { -1.84f, -2.1f, -1.84f, -1.58f }, rowY = { 1.38f, 1, 0.62f, 0.24f };
			int[] rowN = { 8, 9, 8, 7 };
			for (int r = 0; r < 4; r++) {
				Box("break", rowX[r] - 0.51f, rowY[r], 0.36f);
				Box("break", rowX[r] + 0.51f * rowN[r], rowY[r], 0.36f);
			}
			c.mainBallHexName = "hexagon26";
			// Indices 0 to 25 and 43 to 60, which is 44 entries; 26 to 42 are left out.
			c.blackCirclePos = Enumerable.Range(0, 61).Where(i => i < 26 || i > 42).ToArray();
			c.desk2 = Button("desk2", 0, -3, c, "scaleMinigame").gameObject;
		});
		Tap(c.desk2);
		Run(0.6f);
		// Moves by arrows 0, 5 and 1; arrow 0 is checked to be inactive after every move, and the
		// ball ends on hexagon35.
		foreach (int i in new[] { 0, 5, 1 }) {
			Tap(arrows[i]);
			Run(0.6f);
			Assert.False(arrows[0].activeSelf);
		}
		Assert.True(c.ball.transform.position == GameObject.Find("hexagon35").transform.position);
		Run(3.4f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level044_TilesOfOneTurnSwapIntoPlace () {
		Level044Controller c = null;
		Exit exit = null;
		GameObject[] tiles = null;
		Scene(() => {
			exit = Door();
			c = Level<Level044Controller>();
			c.bigCollider = Box("bigCollider", 0, 0, 6).Off();
			// Same layout as the soap level: t0 and t1 start on each other's slots, and t2 sits on
			// its own slot but turned 90 degrees.
			float[] xs = { 0, 1, 0 }, ys = { 0, 0, 2 }, tileX = { 1, 0, 0 };
			tiles = c.arrTriengles = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				Box("slot_t" + i, xs[i], ys[i], 0.8f);
				tiles[i] = Box("t" + i, tileX[i], ys[i], 0.8f, typeof(SpriteRenderer), typeof(Level044Tile));
				tiles[i].GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
			tiles[2].transform.rotation = Quaternion.Euler(0, 0, 90);
		});
		// Picking t0 and then the turned t2 leaves t0 white and still at (1, 0).
		Tap(tiles[0]);
		Tap(tiles[2]);
		Run(1);
		Assert.True(tiles[0].GetComponent<SpriteRenderer>().color == Color.white);
		Assert.True(tiles[0].transform.position == new Vector3(1, 0, 0));
		// Picking t0 and then t1 swaps them, after which every tile reports isTruePos.
		Tap(tiles[0]);
		Tap(tiles[1]);
		Run(4.2f);
		Assert.True(tiles.All(t => t.GetComponent<Level044Tile>().isTruePos));
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level045_PieceDroppedOnTheDesk () {
		Level045Controller c = null;
		Exit exit = null;
		GameObject piece = null;
		Scene(() => {
			exit = Door();
			c = Level<Level045Controller>();
			c.bigCollider = Box("bigCollider", 0, 0, 6).Off();
			// Two 1-wide boxes at x = 0 and x = 1, meeting at x = 0.5.
			Box("col1", 0, 1, 1);
			Box("Collider_1", 1, 1, 1);
			piece = Box("Detail1", -1.5f, -2, 0.8f, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(DragListener), typeof(Level045Detail));
			piece.GetComponent<Rigidbody2D>().isKinematic = true;
			Box("topCollider", -1.5f, -2, 0.2f, typeof(Level045TopCollider)).Under(piece).Off();
			c.details = new[] { piece };
		});
		// A drop at x = 0.5, on the edge between both boxes, sends the piece back to its start and
		// leaves isCollisedWithDesk false.
		Drag(piece, new Vector3(0.5f, 1, 0));
		Run(0.5f);
		Assert.True(piece.transform.position == new Vector3(-1.5f, -2, 0));
		Assert.False(piece.GetComponent<Level045Detail>().isCollisedWithDesk);
		// A drop at (0, 1), centred on col1, stays in place and opens the exit.
		Drag(piece, new Vector3(0, 1, 0));
		Run(3.5f);
		Assert.True(piece.transform.position == new Vector3(0, 1, 0));
		Assert.True(exit.isOpen);
	}
}
