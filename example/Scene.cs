// Does the engine's part for SetUnitToDefaulPosition, as engine scenes are not written: builds the
// objects the scene would hold, fills the component's public fields with them and calls its Start.
using System.Reflection;
using Assets.scriptGame.unit;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	/// <summary>
	/// The squares a1 to h8, each at its own position; the pieces, the button, and blank textures
	/// and sprites, each named as its field; then the component, started as the engine starts it.
	/// </summary>
	public static SetUnitToDefaulPosition Load () {
		for (int file = 0; file < 8; ++file) {
			for (int rank = 1; rank <= 8; ++rank) {
				new GameObject ((char)('a' + file) + rank.ToString ()).transform.position = new Vector3 (file, 0, rank);
			}
		}
		SetUnitToDefaulPosition unit = new GameObject ("Board").AddComponent<SetUnitToDefaulPosition> ();
		foreach (FieldInfo field in typeof (SetUnitToDefaulPosition).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof (Texture)) {
				field.SetValue (unit, new Texture { name = field.Name });
			} else if (field.FieldType == typeof (Sprite)) {
				field.SetValue (unit, new Sprite { name = field.Name });
			} else if (field.Name == "Btn") {
				GameObject btn = new GameObject (field.Name);
				btn.AddComponent<Image> ();
				field.SetValue (unit, btn);
			} else {
				field.SetValue (unit, Piece (field.Name));
			}
		}
		typeof (SetUnitToDefaulPosition).GetMethod ("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (unit, null);
		return unit;
	}

	/// <summary>
	/// A rook carries its own Renderer; the other pieces carry theirs on child 1, and knights also
	/// on child 2. Every piece has an Animator and an AudioSource.
	/// </summary>
	static GameObject Piece (string name) {
		GameObject piece = new GameObject (name);
		piece.AddComponent<Animator> ();
		piece.AddComponent<AudioSource> ();
		if (name [1] == 'R') {
			piece.AddComponent<Renderer> ();
			return piece;
		}
		for (int i = 0; i < (name [1] == 'N' ? 3 : 2); ++i) {
			GameObject child = new GameObject (name + "." + i);
			child.transform.SetParent (piece.transform);
			if (i > 0) child.AddComponent<Renderer> ();
		}
		return piece;
	}
}
