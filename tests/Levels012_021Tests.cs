using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Levels012_021Tests {
	static GameObject Go (string n, float x, float y, params Type[] t) {
		return Play.Make(n, x, y, t);
	}

	static GameObject Sc (GameObject go, float x, float y) {
		go.transform.localScale = new Vector3(x, y, 1);
		return go;
	}

	static GameObject Off (GameObject go) {
		go.SetActive(false);
		return go;
	}

	static GameObject Btn (string n, float x, float y, MonoBehaviour c, string m, bool tap = true) {
		GameObject go = Go(n, x, y, typeof(BoxCollider2D), typeof(TouchListener));
		go.GetComponent<TouchListener>().Wire(c, m).isTouch = tap;
		return go;
	}

	static GameObject Item (string n, float x, float y) {
		GameObject go = Go(n, x, y, typeof(BoxCollider2D), typeof(Entity));
		go.AddComponent<SpriteRenderer>().sortingOrder = 5;
		return go;
	}

	static Inventory Bag (int n) {
		Inventory inv = Go("Inventory", 0, -4, typeof(Inventory)).GetComponent<Inventory>();
		inv.getEntity = Enumerable.Range(0, n).Select(i => Go("Slot", i - 2, -4, typeof(InventorySlot)).Under(inv.gameObject).GetComponent<InventorySlot>()).ToArray();
		return inv;
	}

	/// <summary>
	/// The level's controller on an object with an AudioSource, which every AudioSource field gets.
	/// </summary>
	static T Ctl<T> (string name = "Items") where T : MonoBehaviour, new() {
		T c = Go(name, 0, 0, typeof(AudioSource), typeof(T)).GetComponent<T>();
		foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioSource))) {
			f.SetValue(c, c.GetComponent<AudioSource>());
		}
		return c;
	}

	static Vector3 At (GameObject go) {
		return go.transform.position;
	}

	[Fact]
	public void Level012_WireOnPedalledBikeEnablesLock () {
		Level012Controller c = null;
		GameObject pedals = null, wire = null, bike = null, letter = null;
		Inventory inv = null;
		Play.Scene(() => {
			c = Ctl<Level012Controller>();
			inv = Bag(2);
			c.wheel = Go("wheel", 1, -1);
			c.pedals = Off(Go("pedals", 1, -1));
			c.sparks = Off(Go("sparks", -1, 0));
			c.wireConnect = Off(Go("wireConnect", -1, 0));
			c.wires = Btn("wires", -1, 0, c, "provodToBike", false);
			bike = Btn("bike", 1, -1, c, "pedalsToBike", false);
			c.digitalLock = Go("digitalLock", 0, 2, typeof(BoxCollider2D));
			c.digitalLock.GetComponent<BoxCollider2D>().enabled = false;
			c.letterBig = Off(Go("letterBig", 0, 0));
			letter = Btn("letter", 2, 2, c, "scaleLetter");
			pedals = Item("pedalsItem", -2, 2);
			wire = Item("wire", 2, 1);
		});
		Play.Tap(pedals);
		Play.Tap(wire);
		Play.Drag(wire, At(c.wires));
		Assert.Same(wire.GetComponent<Entity>(), inv.getEntity[1].get());
		Assert.False(c.digitalLock.GetComponent<BoxCollider2D>().enabled);
		Play.Drag(pedals, At(bike));
		Assert.True(c.sparks.activeSelf);
		Play.Drag(wire, At(c.wires));
		Assert.True(c.wireConnect.activeSelf && !c.sparks.activeSelf && !c.wires.activeSelf);
		Assert.True(c.digitalLock.GetComponent<BoxCollider2D>().enabled);
		Assert.Null(inv.getEntity[1].get());
		Play.Tap(letter);
		Assert.True(c.letterBig.activeSelf);
	}

	[Fact]
	public void Level013_HelicopterPassesGatesToWin () {
		Level013Controller c = null;
		GameObject boom = null, area = null, arcade = null;
		UILabel score = null;
		Play.Scene(() => {
			c = Ctl<Level013Controller>();
			GameObject mg = c.minigame = Off(Go("minigame", 0, 0));
			score = Off(c.lblScore = Go("score", 0, 4.5f, typeof(UILabel))).GetComponent<UILabel>();
			c.hand = Off(Go("hand", 0, -1).Under(mg));
			c.grass = Go("grass", 0, -4.5f).Under(mg);
			c.clouds1 = Go("clouds1", 0, 4).Under(mg);
			c.clouds2 = Go("clouds2", 4.6f, 4).Under(mg);
			c.trubi = Go("trubi", 0, 0, typeof(Animator)).Under(mg);
			c.trubi.GetComponent<Animator>().enabled = false;
			foreach (float x in new[] { 3f, 5f, 7f }) {
				Sc(Go(x < 7 ? "collider" : "you_win", x, 0, typeof(BoxCollider2D)).Under(c.trubi), 0.2f, 10);
			}
			Sc(Go("bottomCollider", 0, -5, typeof(BoxCollider2D)).Under(mg), 6, 0.5f);
			c.helicopter = Go("helicopter", 0, 0, typeof(Rigidbody2D), typeof(PolygonCollider2D), typeof(Level013Helicopter)).Under(mg);
			c.helicopter.GetComponent<Rigidbody2D>().isKinematic = true;
			Level013Helicopter h = c.helicopter.GetComponent<Level013Helicopter>();
			h.lblScore = c.lblScore;
			h.grass = c.grass;
			boom = h.boom = Off(Go("boom", 0, 0).Under(mg));
			h.heliContainer = Go("heliContainer", 0, 0, typeof(Animator)).Under(mg);
			h.heliContainer.GetComponent<Animator>().enabled = false;
			area = c.heliCollider = Sc(Btn("heliCollider", 0, 0, c, "clickToHelicopter").Under(mg), 6, 10);
			area.AddComponent<SpriteRenderer>().sortingOrder = 10;
			arcade = Btn("arcade", 2, 3, c, "showMiniGame");
		});
		Animator pipes = c.trubi.GetComponent<Animator>();
		Rigidbody2D body = c.helicopter.GetComponent<Rigidbody2D>();
		// The pipes' clip scrolls them left and "toStart" puts them back; the player taps while the helicopter sinks.
		Action<Func<bool>, bool> fly = (done, tap) => {
			for (int i = 0; i < 1000 && !done(); i++) {
				if (pipes.triggers.Remove("toStart")) {
					c.trubi.transform.position = Vector3.zero;
				}
				if (pipes.enabled) {
					c.trubi.transform.position += new Vector3(-0.08f * pipes.speed, 0, 0);
				}
				if (tap && At(c.helicopter).y < 0 && body.velocity.y < 0) {
					Play.Tap(area);
				} else {
					Play.Run(0.04f);
				}
			}
		};
		Play.Tap(arcade);
		Assert.True(c.minigame.activeSelf && score.gameObject.activeSelf && c.hand.activeSelf);
		Play.Tap(area);
		Assert.False(body.isKinematic || c.hand.activeSelf);
		fly(() => score.text == "1/30", true);
		fly(() => boom.activeSelf, false);
		Assert.True(body.isKinematic && !area.activeSelf && pipes.speed == 0);
		Play.Run(2.4f);
		Assert.Equal("0/30", score.text);
		Assert.True(area.activeSelf && !boom.activeSelf);
		fly(() => !area.activeSelf, true);
		Assert.Equal("2/30", score.text);
		Assert.Null(c.helicopter.GetComponent<Rigidbody2D>());
		Play.Run(2.1f);
		Assert.False(pipes.enabled);
	}

	[Fact]
	public void Level014_LeadOnTurnedDogThenDarkShowsLetter () {
		Level014Controller c = null;
		GameObject ball = null, lead = null, place = null, letter = null;
		Inventory inv = null;
		Play.Scene(() => {
			c = Ctl<Level014Controller>();
			inv = Bag(2);
			c.blackPoint = Off(Go("blackPoint", 0, 0));
			c.vikl = Btn("vikl", 2, 1, c, "disableLight");
			letter = c.letter = Off(Btn("letter", -2, 2, c, "scaleLetter"));
			letter.GetComponent<BoxCollider2D>().enabled = false;
			c.dogNormal = Btn("dog", 0, -1, c, "leadToDog", false);
			c.dogNormal.AddComponent<AudioSource>();
			c.dogLetter = Off(Go("dogLetter", 0, -1));
			c.pieces = Off(Go("pieces", 0, -1, typeof(SpriteRenderer)));
			c.lead_part = Btn("lead_part", -2, 0, c, "clickToLead");
			c.lead_part.AddComponent<SpriteRenderer>().sortingOrder = 6;
			lead = c.lead = Item("lead", -2, 0);
			lead.GetComponent<SpriteRenderer>().enabled = false;
			c.ball = Off(Go("ball", 1.5f, -1));
			place = Btn("dogPlace", 1.5f, -1, c, "ballToDog", false);
			ball = Item("ballItem", 2, -2);
			c.dogToLestnica = Off(Go("dogToLestnica", -1, 1));
			c.letterBig = Off(Go("letterBig", 0, 0));
		});
		Play.Tap(ball);
		Play.Tap(c.lead_part);
		Assert.True(lead.GetComponent<SpriteRenderer>().enabled);
		Play.Tap(lead);
		Play.Drag(ball, At(place));
		Assert.True(c.ball.activeSelf);
		Play.Drag(lead, At(c.dogNormal));
		Assert.Same(lead.GetComponent<Entity>(), inv.getEntity[1].get());
		Assert.False(c.dogToLestnica.activeSelf);
		Play.Run(1);
		Assert.True(c.dogNormal.transform.localScale.x < 0);
		Play.Drag(lead, At(c.dogNormal));
		Assert.True(c.dogToLestnica.activeSelf && !c.dogNormal.activeSelf);
		Assert.Null(inv.getEntity[1].get());
		Play.Tap(c.vikl);
		Assert.True(c.blackPoint.activeSelf && letter.activeSelf);
		Play.Run(2.5f);
		Assert.False(c.blackPoint.activeSelf || c.pieces.activeSelf);
		Assert.Equal(-0.9f, At(letter).y, 3);
		Play.Tap(letter);
		Assert.True(c.letterBig.activeSelf);
	}
}
