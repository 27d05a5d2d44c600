/*
 * Checks the board component through scenes that Scene.Load builds: the start layout, the button
 * flip, a click followed by tik, a skin change and back, each side's placement, and the reset
 * before a game. Layout checks match each cell of the shared array with the component's named
 * piece fields and the texture names on their renderers. Placement checks compare positions with
 * the named squares, and also names, tags and facing.
 */
using System;
using Assets.scriptGame.unit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// UnitArray and the scene are static, so the tests stand in this one class and run one after
// another, each on a scene of its own that the start's Scene builds and starts.
public class SetUnitToDefaulPositionTests {
	static readonly GameObject[,] UnitArray = SetUnitToDefaulPosition.UnitArray;
	/// <summary>
	/// xUnit makes a new instance for each test, so this loads new squares and pieces before every
	/// one of them.
	/// </summary>
	readonly SetUnitToDefaulPosition unit = Scene.Load ();

	[Fact]
	public void StartPutsTheWhiteTexturedWPiecesOnRanksOneAndTwo () {
		AssertLayout (0, "W", "Tr", "w");
		AssertLayout (2, "B", "Hill", "b");
	}

	[Fact]
	public void ClicForServFlipsTheButtonAndLeavesTheBoard () {
		// A click alone changes only the button sprite; the board keeps its start layout until tik
		// runs.
		unit.clicForServ ();
		Assert.Equal ("Osel", unit.Btn.GetComponent<Image> ().sprite.name);
		AssertLayout (0, "W", "Tr", "w");
		unit.clicForServ ();
		Assert.Equal ("Elep", unit.Btn.GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void TikAfterOneClickSwapsTheSetsAndTheirTextures () {
		unit.clicForServ ();
		unit.tik ();
		// After the click, tik moves the W set to rows 2 and 3 with black textures, so the rook at
		// [2, 0] wears "TrRb". The B set goes to rows 0 and 1 with white ones, such as "HillRw".
		AssertLayout (2, "W", "Tr", "b");
		AssertLayout (0, "B", "Hill", "w");
	}

	[Fact]
	public void ChangeSkinBackLeavesNothingOfTheSwappedLayout () {
		unit.ChangeSkin (false);
		unit.ChangeSkin (true);
		AssertLayout (0, "W", "Tr", "w");
		AssertLayout (2, "B", "Hill", "b");
	}

	[Fact]
	public void SetWhiteUnitPositionPlacesNamesTagsAndTurnsRowsZeroAndOne () {
		AssertPlaced (SetUnitToDefaulPosition.SetWhiteUnitPosition, "White", 0, '1', '2', 0);
	}

	[Fact]
	public void SetBlackUnitPositionPlacesNamesTagsAndTurnsRowsTwoAndThree () {
		AssertPlaced (SetUnitToDefaulPosition.SetBlackUnitPosition, "Black", 2, '8', '7', 180);
	}

	[Fact]
	public void SetActivitiResetsEveryPieceForANewGame () {
		SetUnitToDefaulPosition.SetWhiteUnitPosition ();
		SetUnitToDefaulPosition.SetBlackUnitPosition ();
		foreach (GameObject piece in UnitArray) {
			piece.GetComponent<Animator> ().Play ("Walk");
			piece.GetComponent<AudioSource> ().Play ();
			piece.transform.rotation = Quaternion.Euler (0, 90, 0);
			piece.SetActive (false);
		}
		SetUnitToDefaulPosition.SetActiviti ();
		for (int row = 0; row < 4; ++row) {
			for (int i = 0; i < 8; ++i) {
				GameObject piece = UnitArray [row, i];
				Assert.Equal ("Idle", piece.GetComponent<Animator> ().playedState);
				Assert.False (piece.GetComponent<AudioSource> ().isPlaying);
				// Rows 0 and 1 face 0 degrees and rows 2 and 3 face 180, whatever turn the loop
				// above gave them.
				Assert.Equal (Quaternion.Euler (0, row < 2 ? 0 : 180, 0), piece.transform.rotation);
				Assert.True (piece.activeSelf);
			}
		}
	}

	[Fact]
	public void SetActivitiPassesOverMissingComponentsAndKeepsTheFacingOfOtherTags () {
		GameObject bare = new GameObject ("bare");
		bare.tag = "Black";
		bare.SetActive (false);
		// The bare object has neither Animator nor AudioSource, so SetActiviti must pass over
		// them, and its Black tag alone turns it to 180.
		UnitArray [0, 0] = bare;
		UnitArray [0, 1].transform.rotation = Quaternion.Euler (0, 90, 0);
		SetUnitToDefaulPosition.SetActiviti ();
		Assert.Equal (Quaternion.Euler (0, 180, 0), bare.transform.rotation);
		Assert.True (bare.activeSelf);
		// No placement ran in this test, so this piece is still untagged, and its 90-degree turn
		// is expected to stay as it is.
		Assert.Equal ("Untagged", UnitArray [0, 1].tag);
		Assert.Equal (Quaternion.Euler (0, 90, 0), UnitArray [0, 1].transform.rotation);
	}

	// Rows row and row + 1 hold the side's prefab set (W or B), textured prefix + letter + colour.
	void AssertLayout (int row, string side, string prefix, string colour) {
		string[] fields = { "R", "N", "B", "Q", "K", "B1", "N1", "R1" };
		// The Tr set has a W texture where Hill has Q, so at i = 3 a white queen expects "TrWw"
		// and a black one "HillQb".
		string letters = prefix == "Tr" ? "RNBWKBNR" : "RNBQKBNR";
		for (int i = 0; i < 8; ++i) {
			GameObject piece = UnitArray [row, i], pawn = UnitArray [row + 1, i];
			Assert.Same (Field (side + fields [i]), piece);
			Assert.Equal (prefix + letters [i] + colour, Texture (piece, 1));
			if (letters [i] == 'N') Assert.Equal (prefix + "N" + colour + "1", Texture (piece, 2));
			// Pawn fields are numbered from the second file on: i = 0 gives "WP", and i = 3 gives
			// "WP3".
			Assert.Same (Field (side + "P" + (i == 0 ? "" : i.ToString ())), pawn);
			Assert.Equal (prefix + "P" + colour, Texture (pawn, 1));
		}
	}

	// Turns the pieces away first, so that the placement must turn them itself.
	void AssertPlaced (Action place, string colour, int row, char rank, char pawnRank, float turn) {
		string[] names = { "Rook", "Knight", "Bishop", "Queen", "King", "Bishop1", "Knight1", "Rook1" };
		foreach (GameObject piece in UnitArray) piece.transform.rotation = Quaternion.Euler (0, 90, 0);
		place ();
		for (int i = 0; i < 8; ++i) {
			char file = (char)('a' + i);
			AssertPiece (UnitArray [row, i], file.ToString () + rank, colour + names [i], colour, turn);
			AssertPiece (UnitArray [row + 1, i], file.ToString () + pawnRank, colour + "Pawn" + (i == 0 ? "" : i.ToString ()), colour, turn);
		}
	}

	static void AssertPiece (GameObject piece, string square, string name, string tag, float turn) {
		// Squares from earlier tests stay in the scene list, but Find returns the newest active
		// object of a name, so this reads the current test's square.
		Assert.Equal (GameObject.Find (square).transform.position, piece.transform.position);
		Assert.Equal (name, piece.name);
		Assert.Equal (tag, piece.tag);
		Assert.Equal (Quaternion.Euler (0, turn, 0), piece.transform.rotation);
	}

	GameObject Field (string name) {
		// Reads the public field of that name, such as "WN1" for the white knight on file g.
		return (GameObject)typeof (SetUnitToDefaulPosition).GetField (name).GetValue (unit);
	}

	// Rooks are textured on their own Renderer, the other pieces on the given child's.
	static string Texture (GameObject piece, int child) {
		Renderer renderer = piece.GetComponent<Renderer> () ?? piece.transform.GetChild (child).gameObject.GetComponent<Renderer> ();
		return renderer.material.mainTexture.name;
	}
}
