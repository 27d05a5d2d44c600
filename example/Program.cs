// The start: Scene does the engine's part, then the jobs run as the game runs them, and the board
// is printed before and after one click of the button and tik.
using System;
using Assets.scriptGame.unit;
using UnityEngine;
using UnityEngine.UI;

SetUnitToDefaulPosition unit = Scene.Load ();
PlaceAndPrint ();
unit.clicForServ ();
Console.WriteLine ("Button: " + unit.Btn.GetComponent<Image> ().sprite.name);
unit.tik ();
PlaceAndPrint ();

void PlaceAndPrint () {
	SetUnitToDefaulPosition.SetWhiteUnitPosition ();
	SetUnitToDefaulPosition.SetBlackUnitPosition ();
	SetUnitToDefaulPosition.SetActiviti ();
	for (int rank = 8; rank >= 1; --rank) {
		string line = rank.ToString ();
		for (char file = 'a'; file <= 'h'; ++file) {
			line += "  " + file + rank + " " + Occupant (GameObject.Find (file.ToString () + rank).transform.position);
		}
		Console.WriteLine (line);
	}
}

// The name, tag and texture of the piece standing on the square, or "-".
string Occupant (Vector3 square) {
	foreach (GameObject piece in SetUnitToDefaulPosition.UnitArray) {
		if (piece.transform.position.Equals (square)) {
			Renderer renderer = piece.GetComponent<Renderer> () ?? piece.transform.GetChild (1).gameObject.GetComponent<Renderer> ();
			return piece.name + "/" + piece.tag + "/" + renderer.material.mainTexture.name;
		}
	}
	return "-";
}
