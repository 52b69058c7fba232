using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels033_045Tests {
	static T Controller<T> () where T : MonoBehaviour, new() {
		return Play.Make("Controller", 0, 0, typeof(AudioSource), typeof(T)).GetComponent<T>();
	}

	static GameObject Box (string name, float x, float y, float size, params Type[] more) {
		GameObject go = Play.Make(name, x, y, more.Prepend(typeof(BoxCollider2D)).ToArray());
		go.GetComponent<BoxCollider2D>().size = new Vector2(size, size);
		return go;
	}

	static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}

	static GameObject Button (MonoBehaviour c, string method, string name, float x, float y, params Type[] more) {
		GameObject go = Box(name, x, y, 0.8f, more.Append(typeof(TouchListener)).ToArray());
		go.GetComponent<TouchListener>().Wire(c, method, go);
		return go;
	}

	[Fact]
	public void Level033_TileClaimsItsSquaresInLine () {
		Level033Controller c = null;
		Exit exit = null;
		GameObject romb = null, s1 = null, s2 = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level033Controller>();
			c.activateSqareAudio = c.deactivateSqareAudio = c.GetComponent<AudioSource>();
			c.desk = Play.Make("desk", 0, 0);
			c.lineRender = Play.Make("line", 5, 5, typeof(LineRenderer)).GetComponent<LineRenderer>();
			c.lineRender.positionCount = 2;
			c.touchOffCollider = Box("touchOff", 1, 0, 3, typeof(SpriteRenderer));
			c.touchOffCollider.GetComponent<SpriteRenderer>().sortingOrder = 5;
			c.lineCollider = Play.Make("lineCollider", 0, -3, typeof(CircleCollider2D), typeof(Level033Collider)).GetComponent<Level033Collider>();
			c.lineCollider.GetComponent<CircleCollider2D>().radius = 0.1f;
			romb = Box("romb", 0, 0, 0.7f, typeof(SpriteRenderer), typeof(Text), typeof(Level033Romb));
			romb.GetComponent<Level033Romb>().label = romb.GetComponent<Text>();
			romb.GetComponent<Text>().text = "2";
			c.arrRombs = new[] { romb };
			s1 = Box("square1", 0.8f, 0, 0.7f, typeof(SpriteRenderer), typeof(Level033Square));
			s2 = Box("square2", 1.6f, 0, 0.7f, typeof(SpriteRenderer), typeof(Level033Square));
			Box("board", 0, -4, 1, typeof(TouchListener)).GetComponent<TouchListener>().Wire(c, "openMiniGame");
		});
		Play.Tap(GameObject.Find("board"));
		Play.Run(0.6f);
		Play.Drag(romb, s1.transform.position);
		Assert.Equal("1", romb.GetComponent<Text>().text);
		Play.Tap(s1);
		Assert.Equal("2", romb.GetComponent<Text>().text);
		Assert.Equal(0, c.activatedSqare);
		Play.Drag(romb, s2.transform.position);
		Assert.True(c.touchOffCollider.activeSelf);
		Play.Run(2.1f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level034_StonesSwapSprites () {
		Level034Controller c = null;
		Exit exit = null;
		GameObject a = null, b = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level034Controller>();
			c.magicAudio = c.clickAudio = c.GetComponent<AudioSource>();
			c.centerDiamond = Play.Make("diamond", 0, 2);
			c.topCollider = Off(Box("topCollider", 0, 0, 3));
			a = Button(c, "clickToStone", "a", -1, 0, typeof(SpriteRenderer), typeof(Level034Stone));
			b = Button(c, "clickToStone", "b", 1, 0, typeof(SpriteRenderer), typeof(Level034Stone));
			a.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "b" };
			b.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "a" };
			c.arrStones = new[] { a, b };
		});
		Play.Tap(a);
		Play.Tap(a);
		Play.Run(1.1f);
		Assert.Equal("b", a.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(c.centerDiamond.activeSelf);
		Play.Tap(a);
		Play.Tap(b);
		Play.Run(5.1f);
		Assert.Equal("a", a.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(c.centerDiamond.activeSelf);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level035_ChainRunsThroughEveryFigure () {
		Level035Controller c = null;
		Exit exit = null;
		GameObject[] f = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level035Controller>();
			c.magicAudio = c.clickAudio = c.GetComponent<AudioSource>();
			f = new[] { Button(c, "clickToFigure", "f0", 0, 0, typeof(Level035Figure)), Button(c, "clickToFigure", "f1", 1, 0, typeof(Level035Figure)), Button(c, "clickToFigure", "f2", 1, 1, typeof(Level035Figure)) };
			string[] kinds = { "red circle", "red square", "blue square" };
			for (int i = 0; i < 3; i++) {
				Level035Figure fig = f[i].GetComponent<Level035Figure>();
				fig.figureColor = kinds[i].Split(' ')[0];
				fig.figureType = kinds[i].Split(' ')[1];
			}
			f[0].GetComponent<Level035Figure>().isActive = true;
			f[0].GetComponent<Level035Figure>().crest = Play.Make("crest", 0, 0, typeof(SpriteRenderer));
			c.activeFigure = f[0];
			c.arrFigures = f;
		});
		Play.Tap(f[2]);
		Assert.False(f[2].GetComponent<Level035Figure>().isActive);
		Assert.Same(f[0], c.activeFigure);
		Play.Tap(f[1]);
		Play.Tap(f[2]);
		Play.Run(4);
		Assert.True(f[1].GetComponent<Level035Figure>().isSeleted);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level037_AllPairsFoundOpenTheDoor () {
		Level037Controller c = null;
		Exit exit = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level037Controller>();
			c.magicAudio = c.clickAudio = c.GetComponent<AudioSource>();
			c.cell = Button(c, "clickToCell", "cell", 10, 0, typeof(SpriteRenderer));
			c.cell.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			c.cell.GetComponent<SpriteRenderer>().sortingOrder = 2;
			c.main_plate = Play.Make("plate", 10, 0, typeof(SpriteRenderer));
			c.arrPictures = Enumerable.Range(0, 9).Select(i => Play.Make(i + "picture", 10, 0, typeof(SpriteRenderer))).ToArray();
			c.bigCollider = Off(Box("bigCollider", 0, 1, 6));
		});
		Play.Run(0.2f);
		GameObject[][] pairs = Enumerable.Range(0, c.transform.childCount).Select(i => c.transform.GetChild(i).gameObject)
			.Where(g => g.GetComponent<TouchListener>() != null).GroupBy(g => g.transform.GetChild(0).name).Select(g => g.ToArray()).ToArray();
		Assert.Equal(9, pairs.Length);
		void Pick (GameObject a, GameObject b, float wait = 0.7f) {
			Play.Tap(a);
			Play.Run(0.25f);
			Play.Tap(b);
			Play.Run(wait);
		}
		Pick(pairs[0][0], pairs[1][0], 1.1f);
		Assert.True(pairs[0][0].GetComponent<BoxCollider2D>().enabled && pairs[1][0].GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(2, pairs[0][0].GetComponent<SpriteRenderer>().sortingOrder);
		foreach (GameObject[] g in pairs) {
			for (int i = 0; i < 6; i += 2) {
				Pick(g[i], g[i + 1]);
			}
		}
		Play.Run(3);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level038_RingTurnsTheGrayCircleHome () {
		Level038Controller c = null;
		Exit exit = null;
		GameObject gray = null, ring = null, broken = null, finish = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level038Controller>();
			c.magicAudio = c.clickAudio = c.GetComponent<AudioSource>();
			c.bigCollider = Off(Box("bigCollider", 0, 0, 6));
			c.colliders = Play.Make("colliders", 4, 0, typeof(Rigidbody2D), typeof(Level038Collider));
			c.colliders.GetComponent<Rigidbody2D>().isKinematic = true;
			float[] xs = { 1, 0.5f, -0.5f, -1, -0.5f, 0.5f }, ys = { 0, 0.866f, 0.866f, 0, -0.866f, -0.866f };
			for (int i = 0; i < 6; i++) {
				Off(Box("colider" + (i + 1), 4 + xs[i], ys[i], 0.2f).Under(c.colliders));
				GameObject circle = Box(i == 0 ? "gray_circle" : "blue_circle" + i, xs[i], ys[i], 0.3f);
				gray = gray ?? circle;
			}
			finish = Box("finish", xs[1], ys[1], 0.3f, typeof(Level038FinishCollider));
			c.arrFinishColliders = new[] { finish };
			ring = Button(c, "clickToButton", "ring", 0, 0);
			broken = Button(c, "clickToButton", "ring2", 0, -1.732f);
		});
		Play.Tap(broken);
		Play.Run(1);
		Assert.True(gray.transform.position == new Vector3(1, 0, 0));
		Play.Tap(ring);
		Play.Run(4);
		Assert.True(finish.GetComponent<Level038FinishCollider>().isCollised);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level039_EverySafeCellOpened () {
		Level039Controller c = null;
		Exit exit = null;
		GameObject[] cells = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level039Controller>();
			c.gameObject.AddComponent<Animator>().enabled = false;
			c.magicAudio = c.clickAudio = c.boomAudio = c.GetComponent<AudioSource>();
			c.bigCollider = Off(Box("bigCollider", 0, 0, 6));
			cells = c.arrCells = Enumerable.Range(0, 3).Select(i => Box("cell" + i, i - 1, 0, 0.9f, typeof(SpriteRenderer), typeof(Level039Square))).ToArray();
			cells[1].GetComponent<Level039Square>().isBomb = true;
			foreach (GameObject cell in cells) {
				cell.GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
		});
		Play.Tap(cells[0]);
		Play.Tap(cells[1]);
		Play.Run(0.5f);
		Assert.True(c.GetComponent<Animator>().enabled);
		Play.Run(1);
		Assert.Equal(1, cells[0].GetComponent<SpriteRenderer>().sortingOrder);
		Assert.False(c.bigCollider.activeSelf);
		Play.Tap(cells[0]);
		Play.Tap(cells[2]);
		Play.Run(3.6f);
		Assert.Equal(0, cells[1].GetComponent<SpriteRenderer>().sortingOrder);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level040_CircleSlidesOverEverySquare () {
		Level040Controller c = null;
		Exit exit = null;
		GameObject[] sq = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level040Controller>();
			c.magicAudio = c.clickAudio = c.GetComponent<AudioSource>();
			c.bigCollider = Off(Box("bigCollider", 0, 0, 6));
			sq = c.arrSquares = new[] { 0, 1, 2, 3 }.Select(i => Box("square" + i, i % 2, i / 2, 0.9f, typeof(Level040Cell))).ToArray();
			c.blueCircle = Play.Make("blueCircle", 3, -2, typeof(Rigidbody2D), typeof(Level040Main));
			c.blueCircle.GetComponent<Rigidbody2D>().isKinematic = true;
			c.blueCircleCollider = Off(Play.Make("probe", 3, -2, typeof(BoxCollider2D)).Under(c.blueCircle));
			c.blueCircleCollider.GetComponent<BoxCollider2D>().size = new Vector2(2.5f, 0.2f);
			c.blueCircleCollider.GetComponent<BoxCollider2D>().offset = new Vector2(1.25f, 0);
			c.startLittleCircle = Play.Make("start", 3, -2);
			c.grayCircle = Play.Make("grayCircle", 5, 5);
			c.line = Play.Make("line", 0, 0, typeof(LineRenderer));
		});
		Play.Tap(sq[0]);
		Play.Tap(sq[3]);
		Play.Run(0.2f);
		Assert.True(c.blueCircle.transform.position == sq[0].transform.position);
		foreach (int i in new[] { 1, 3, 2 }) {
			Play.Tap(sq[i]);
			Play.Run(0.2f);
			Assert.True(c.blueCircle.transform.position == sq[i].transform.position);
		}
		Play.Run(3.3f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level042_SoapsSwappedOntoTheirDishes () {
		Level042Controller c = null;
		Exit exit = null;
		GameObject[] soaps = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level042Controller>();
			c.magicAudio = c.clickAudio = c.swipeAudio = c.GetComponent<AudioSource>();
			c.bigCollider = Off(Box("bigCollider", 0, 0, 6));
			string[] colors = { "red", "blue", "green" };
			float[] xs = { 0, 1, 0 }, ys = { 0, 0, 2 };
			for (int i = 0; i < 3; i++) {
				Box("SoapDish_" + colors[i], xs[i], ys[i], 0.8f, typeof(Level042SoapDish)).GetComponent<Level042SoapDish>().trueSoupColor = colors[i];
			}
			soaps = c.arrSoaps = new[] { Box("soap_red", 1, 0, 0.8f, typeof(SpriteRenderer), typeof(Level042Soap)),
				Box("soap_blue", 0, 0, 0.8f, typeof(SpriteRenderer), typeof(Level042Soap)), Box("soap_green", 0, 2, 0.8f, typeof(SpriteRenderer), typeof(Level042Soap)) };
			foreach (GameObject soap in soaps) {
				soap.GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
		});
		Play.Tap(soaps[0]);
		Play.Tap(soaps[2]);
		Play.Run(1);
		Assert.True(soaps[2].GetComponent<SpriteRenderer>().color == Color.white);
		Assert.False(soaps[0].GetComponent<SpriteRenderer>().color == Color.white);
		Assert.True(soaps[0].transform.position == new Vector3(1, 0, 0));
		Play.Tap(soaps[1]);
		Play.Run(3.9f);
		Assert.True(soaps.All(s => s.GetComponent<Level042Soap>().isTruePos));
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level043_BallFillsEveryHexagon () {
		Level043Controller c = null;
		Exit exit = null;
		GameObject desk = null;
		GameObject[] arrows = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level043Controller>();
			c.magicAudio = c.clickAudio = c.breakAudio = c.swipeAudio = c.GetComponent<AudioSource>();
			c.figura = Box("hexagon", 10, 10, 0.36f, typeof(SpriteRenderer), typeof(Level043Hexagon));
			c.hexagonContainer = Off(Play.Make("hexagons", 0, 0));
			c.emptyBall = Off(Play.Make("emptyBall", 10, 10));
			c.blackCircle = Play.Make("blackCircle", 10, 10);
			c.ball = Play.Make("ball", 0, 0, typeof(Rigidbody2D), typeof(Level043Ball));
			c.ball.GetComponent<Rigidbody2D>().isKinematic = true;
			c.colliderContainer = Play.Make("colliderContainer", 0, 0).Under(c.ball);
			c.ballCollider = c.ball.GetComponent<Level043Ball>().ballCollider = Box("ballCollider", 0, 0, 0.1f).Under(c.colliderContainer);
			float[] dx = { 0.51f, -0.51f, 0.255f, -0.255f, 0.255f, -0.255f }, dy = { 0, 0, 0.38f, 0.38f, -0.38f, -0.38f };
			arrows = c.arrArrows = Enumerable.Range(0, 6).Select(i => Box("arrow", dx[i], dy[i], 0.2f, typeof(SpriteRenderer), typeof(Animator), typeof(Level043Arrow)).Under(c.ball)).ToArray();
			for (int i = 0; i < 6; i++) {
				arrows[i].transform.rotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(-dy[i], -dx[i]) * 180 / Math.PI));
				arrows[i].GetComponent<SpriteRenderer>().sortingOrder = 2;
			}
			Off(c.ball);
			float[] rowX = { -1.84f, -2.1f, -1.84f, -1.58f }, rowY = { 1.38f, 1, 0.62f, 0.24f };
			int[] rowN = { 8, 9, 8, 7 };
			for (int r = 0; r < 4; r++) {
				Box("break", rowX[r] - 0.51f, rowY[r], 0.36f);
				Box("break", rowX[r] + 0.51f * rowN[r], rowY[r], 0.36f);
			}
			c.mainBallHexName = "hexagon26";
			c.blackCirclePos = Enumerable.Range(0, 61).Where(i => i < 26 || i > 42).ToArray();
			desk = c.desk2 = Box("desk2", 0, -3, 1, typeof(TouchListener));
			desk.GetComponent<TouchListener>().Wire(c, "scaleMinigame");
		});
		Play.Tap(desk);
		Play.Run(0.6f);
		foreach (int i in new[] { 0, 5, 1 }) {
			Play.Tap(arrows[i]);
			Play.Run(0.6f);
			Assert.False(arrows[0].activeSelf);
		}
		Assert.True(c.ball.transform.position == GameObject.Find("hexagon35").transform.position);
		Play.Run(3.4f);
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level044_TilesOfOneTurnSwapIntoPlace () {
		Level044Controller c = null;
		Exit exit = null;
		GameObject[] tiles = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level044Controller>();
			c.magicAudio = c.clickAudio = c.errorAudio = c.GetComponent<AudioSource>();
			c.bigCollider = Off(Box("bigCollider", 0, 0, 6));
			float[] xs = { 0, 1, 0 }, ys = { 0, 0, 2 };
			for (int i = 0; i < 3; i++) {
				Box("slot_t" + i, xs[i], ys[i], 0.8f);
			}
			tiles = c.arrTriengles = new[] { Box("t0", 1, 0, 0.8f, typeof(SpriteRenderer), typeof(Level044Tile)),
				Box("t1", 0, 0, 0.8f, typeof(SpriteRenderer), typeof(Level044Tile)), Box("t2", 0, 2, 0.8f, typeof(SpriteRenderer), typeof(Level044Tile)) };
			tiles[2].transform.rotation = Quaternion.Euler(0, 0, 90);
			foreach (GameObject tile in tiles) {
				tile.GetComponent<SpriteRenderer>().sortingOrder = 1;
			}
		});
		Play.Tap(tiles[0]);
		Play.Tap(tiles[2]);
		Play.Run(1);
		Assert.True(tiles[0].GetComponent<SpriteRenderer>().color == Color.white);
		Assert.True(tiles[0].transform.position == new Vector3(1, 0, 0));
		Play.Tap(tiles[0]);
		Play.Tap(tiles[1]);
		Play.Run(4.2f);
		Assert.True(tiles.All(t => t.GetComponent<Level044Tile>().isTruePos));
		Assert.True(exit.isOpen);
	}

	[Fact]
	public void Level045_PieceDroppedOnTheDesk () {
		Level045Controller c = null;
		Exit exit = null;
		GameObject piece = null;
		Play.Scene(() => {
			exit = Play.Door();
			c = Controller<Level045Controller>();
			c.magicAudio = c.clickAudio = c.touchAudio = c.GetComponent<AudioSource>();
			c.bigCollider = Off(Box("bigCollider", 0, 0, 6));
			Box("col1", 0, 1, 1);
			Box("Collider_1", 1, 1, 1);
			piece = Box("Detail1", -1.5f, -2, 0.8f, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(DragListener), typeof(Level045Detail));
			piece.GetComponent<Rigidbody2D>().isKinematic = true;
			Off(Box("topCollider", -1.5f, -2, 0.2f, typeof(Level045TopCollider)).Under(piece));
			c.details = new[] { piece };
		});
		Play.Drag(piece, new Vector3(0.5f, 1, 0));
		Play.Run(0.5f);
		Assert.True(piece.transform.position == new Vector3(-1.5f, -2, 0));
		Assert.False(piece.GetComponent<Level045Detail>().isCollisedWithDesk);
		Play.Drag(piece, new Vector3(0, 1, 0));
		Play.Run(3.5f);
		Assert.True(piece.transform.position == new Vector3(0, 1, 0));
		Assert.True(exit.isOpen);
	}
}
