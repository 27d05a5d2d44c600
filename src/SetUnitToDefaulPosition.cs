/*
 * Keeps a shared 4×8 table of the 32 scene piece objects, fills it in one of two layouts with
 * matching textures, and moves, renames, tags and resets those objects onto named board squares.
 * Start fills the table in the default layout, and ChangeSkin rewrites every slot. A UI button
 * toggles a pending layout through clicForServ, and tik applies it by calling ChangeSkin. The
 * static methods only read UnitArray, so ChangeSkin must have run before any of them is called.
 * Piece placement follows table rows: rows 0 and 1 go to ranks 1 and 2, row 2 to rank 8 and row 3
 * to rank 7.
 */
using UnityEngine;
using UnityEngine.UI;
 
namespace Assets.scriptGame.unit {
	public class SetUnitToDefaulPosition : MonoBehaviour {
		#region PublicVariblys

		/// <summary>
		/// Objects and textures assigned in the inspector. ChangeSkin puts each GameObject field
		/// into a fixed UnitArray slot and picks from these Tr* textures by layout: the *w set in
		/// the default layout and the *b set in the swapped one.
		/// </summary>
		public GameObject WR;
		public Texture TrRw;
		public Texture TrRb;

		public GameObject WN;
		public Texture TrNw;
		public Texture TrNb;
		public Texture TrNw1;
		public Texture TrNb1;

		public GameObject WB;
		public Texture TrBw;
		public Texture TrBb;

		public GameObject WQ;
		public Texture TrWw;
		public Texture TrWb;

		public GameObject WK;
		public Texture TrKw;
		public Texture TrKb;

		public GameObject WB1;
		public GameObject WN1;
		public GameObject WR1;

		public GameObject WP;
		public Texture TrPw;
		public Texture TrPb;
		public GameObject WP1;
		public GameObject WP2;
		public GameObject WP3;
		public GameObject WP4;
		public GameObject WP5;
		public GameObject WP6;
		public GameObject WP7;

		/// <summary>
		/// The Hill* textures are used for the B* objects: Hill*b in the default layout and Hill*w
		/// in the swapped one.
		/// </summary>
		public GameObject  BR;
		public Texture  HillRb;
		public Texture  HillRw;

		public GameObject  BN;
		public Texture  HillNb;
		public Texture  HillNw;
		public Texture  HillNb1;
		public Texture  HillNw1;

		public GameObject  BB;
		public Texture  HillBb;
		public Texture  HillBw;

		public GameObject  BQ;
		public Texture  HillQb;
		public Texture  HillQw;

		public GameObject  BK;
		public Texture  HillKb;
		public Texture  HillKw;

		public GameObject  BB1;
		public GameObject  BN1;
		public GameObject  BR1;

		public GameObject  BP;
		public Texture  HillPb;
		public Texture  HillPw;
		public GameObject  BP1;
		public GameObject  BP2;
		public GameObject  BP3;
		public GameObject  BP4;
		public GameObject  BP5;
		public GameObject  BP6;
		public GameObject  BP7;
		/// <summary>
		/// The Image sprite of this button is switched between Elep and Osel by clicForServ.
		/// </summary>
		public GameObject  Btn;
		public Sprite  Elep;
		public Sprite  Osel;
		#endregion

		#region UnitName
		/// <summary>
		/// These names are given to pieces by the position methods. The second copy of a piece gets
		/// "1" appended, for example "WhiteBishop1", and pawns get their column index.
		/// </summary>
		private const string wr = "WhiteRook";
		private const string wn = "WhiteKnight";
		private const string wb = "WhiteBishop";
		private const string wq = "WhiteQueen";
		private const string wk = "WhiteKing";
		private const string wp = "WhitePawn";

		private const string br = "BlackRook";
		private const string bn = "BlackKnight";
		private const string bb = "BlackBishop";
		private const string bq = "BlackQueen";
		private const string bk = "BlackKing";
		private const string bp = "BlackPawn";
		#endregion

		/// <summary>
		/// Static, so every instance and every caller shares one table. All slots are null until
		/// ChangeSkin runs, and the static methods throw on a null slot.
		/// </summary>
		public static GameObject[,] UnitArray = new GameObject[4, 8];
		/// <summary>
		/// Only records the choice. Nothing on the board changes until tik passes it to ChangeSkin.
		/// </summary>
		private bool pendingDefaultSkin = true;
		#region Start_Update
		/// <summary>
		/// Fills every slot in the default layout, so the static methods have objects to work on
		/// from the first frame.
		/// </summary>
		void Start () {
			ChangeSkin(true);
		}

		#endregion

		/// <summary>
		/// Elep is shown while pendingDefaultSkin is true and Osel while it is false, so the sprite
		/// always reflects the pending layout.
		/// </summary>
		public void  clicForServ (){
			if (!pendingDefaultSkin) {
				pendingDefaultSkin = true;
				Btn.GetComponent<Image> ().sprite = Elep;
			} else {
				pendingDefaultSkin = false;
				Btn.GetComponent<Image> ().sprite = Osel;
			}
		}
		/// <summary>
		/// Applies whichever layout clicForServ last selected. For example, starting from true, one
		/// click sets false, and tik then calls ChangeSkin(false).
		/// </summary>
		public void tik(){
			ChangeSkin (pendingDefaultSkin);
		}

		/// <summary>
		/// When defaultSkin is false the W* objects go into rows 2 and 3 and the B* objects into rows 0
		/// and 1, so the two prefab sets swap sides of the board and each gets its other-colour
		/// texture set.
		/// </summary>
		public void ChangeSkin(bool defaultSkin) {
			// Both branches assign all 32 slots, so no object from the previous layout is left in
			// the table.
			if (defaultSkin) {
				UnitArray [0, 0] = WR;
				// Rook-slot textures go on the root renderer. Other back-row pieces are textured
				// on child 1, and knights also on child 2, so those prefabs need those children or
				// GetChild throws.
				UnitArray [0, 0].GetComponent<Renderer>().material.mainTexture = TrRw;
				UnitArray [0, 1] = WN;
				UnitArray [0, 1].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrNw;
				UnitArray [0, 1].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = TrNw1;
				UnitArray [0, 2] = WB;
				UnitArray [0, 2].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrBw;
				UnitArray [0, 3] = WQ;
				UnitArray [0, 3].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrWw;
				UnitArray [0, 4] = WK;
				UnitArray [0, 4].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrKw;
				UnitArray [0, 5] = WB1;
				// The second bishop slot reuses the same texture as the first, and the same goes
				// for the knight and rook pairs.
				UnitArray [0, 5].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrBw;
				UnitArray [0, 6] = WN1;
				UnitArray [0, 6].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrNw;
				UnitArray [0, 6].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = TrNw1;
				UnitArray [0, 7] = WR1;
				UnitArray [0, 7].GetComponent<Renderer>().material.mainTexture = TrRw;
				UnitArray [1, 0] = WP;
				UnitArray [1, 1] = WP1;
				UnitArray [1, 2] = WP2;
				UnitArray [1, 3] = WP3;
				UnitArray [1, 4] = WP4;
				UnitArray [1, 5] = WP5;
				UnitArray [1, 6] = WP6;
				UnitArray [1, 7] = WP7;
				UnitArray [2, 0] = BR;
				UnitArray [2, 0].GetComponent<Renderer>().material.mainTexture = HillRb;
				UnitArray [2, 1] = BN;
				UnitArray [2, 1].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillNb;
				UnitArray [2, 1].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = HillNb1;
				UnitArray [2, 2] = BB;
				UnitArray [2, 2].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillBb;
				UnitArray [2, 3] = BQ;
				UnitArray [2, 3].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillQb;
				UnitArray [2, 4] = BK;
				UnitArray [2, 4].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillKb;
				UnitArray [2, 5] = BB1;
				UnitArray [2, 5].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillBb;
				UnitArray [2, 6] = BN1;
				UnitArray [2, 6].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillNb;
				UnitArray [2, 6].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = HillNb1;
				UnitArray [2, 7] = BR1;
				UnitArray [2, 7].GetComponent<Renderer>().material.mainTexture = HillRb;
				UnitArray [3, 0] = BP;
				UnitArray [3, 1] = BP1;
				UnitArray [3, 2] = BP2;
				UnitArray [3, 3] = BP3;
				UnitArray [3, 4] = BP4;
				UnitArray [3, 5] = BP5;
				UnitArray [3, 6] = BP6;
				UnitArray [3, 7] = BP7;
				// Runs after all pawn slots are assigned, because it reads them back from the
				// table. Only child 1 of each pawn is textured.
				for (int i = 0; i < 8; ++i) {
					UnitArray [1, i].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrPw;
					UnitArray [3, i].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillPb;
				}
			} else {
				// Swapped layout: W* objects fill rows 2 and 3 and get the *b textures.
				UnitArray [2, 0] = WR;
				UnitArray [2, 0].GetComponent<Renderer>().material.mainTexture = TrRb;
				UnitArray [2, 1] = WN;
				UnitArray [2, 1].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrNb;
				UnitArray [2, 1].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = TrNb1;
				UnitArray [2, 2] = WB;
				UnitArray [2, 2].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrBb;
				UnitArray [2, 3] = WQ;
				UnitArray [2, 3].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrWb;
				UnitArray [2, 4] = WK;
				UnitArray [2, 4].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrKb;
				UnitArray [2, 5] = WB1;
				UnitArray [2, 5].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrBb;
				UnitArray [2, 6] = WN1;
				UnitArray [2, 6].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrNb;
				UnitArray [2, 6].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = TrNb1;
				UnitArray [2, 7] = WR1;
				UnitArray [2, 7].GetComponent<Renderer>().material.mainTexture = TrRb;
				UnitArray [3, 0] = WP;
				UnitArray [3, 1] = WP1;
				UnitArray [3, 2] = WP2;
				UnitArray [3, 3] = WP3;
				UnitArray [3, 4] = WP4;
				UnitArray [3, 5] = WP5;
				UnitArray [3, 6] = WP6;
				UnitArray [3, 7] = WP7;
				// B* objects now fill rows 0 and 1 and get the Hill*w textures.
				UnitArray [0, 0] = BR;
				UnitArray [0, 0].GetComponent<Renderer>().material.mainTexture = HillRw;
				UnitArray [0, 1] = BN;
				UnitArray [0, 1].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillNw;
				UnitArray [0, 1].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = HillNw1;
				UnitArray [0, 2] = BB;
				UnitArray [0, 2].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillBw;
				UnitArray [0, 3] = BQ;
				UnitArray [0, 3].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillQw;
				UnitArray [0, 4] = BK;
				UnitArray [0, 4].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillKw;
				UnitArray [0, 5] = BB1;
				UnitArray [0, 5].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillBw;
				UnitArray [0, 6] = BN1;
				UnitArray [0, 6].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillNw;
				UnitArray [0, 6].transform.GetChild (2).gameObject.GetComponent<Renderer>().material.mainTexture = HillNw1;
				UnitArray [0, 7] = BR1;
				UnitArray [0, 7].GetComponent<Renderer>().material.mainTexture = HillRw;
				UnitArray [1, 0] = BP;
				UnitArray [1, 1] = BP1;
				UnitArray [1, 2] = BP2;
				UnitArray [1, 3] = BP3;
				UnitArray [1, 4] = BP4;
				UnitArray [1, 5] = BP5;
				UnitArray [1, 6] = BP6;
				UnitArray [1, 7] = BP7;
				for (int i = 0; i < 8; ++i) {
					// Row 1 now holds the BP objects and row 3 the WP objects, so the textures
					// follow the objects and not the row.
					UnitArray [1, i].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = HillPw;
					UnitArray [3, i].transform.GetChild (1).gameObject.GetComponent<Renderer>().material.mainTexture = TrPb;
				}
			}
		}

		/// <summary>
		/// Resets all 32 table entries; the foreach visits every element of the 2D array. A missing
		/// Animator or AudioSource is skipped, because a missing component converts to false. The
		/// Animator needs a state named "Idle".
		/// </summary>
		public static void SetActiviti() {
			foreach (GameObject Item in UnitArray) {
				if (Item.GetComponent<Animator> ()) {
					Item.GetComponent<Animator> ().Play ("Idle");
				}
				if (Item.GetComponent<AudioSource> ()) {
					Item.GetComponent<AudioSource> ().Stop ();
				}
				// Tags are written by the position methods. An object tagged neither "White" nor
				// "Black" keeps its current rotation.
				if (Item.tag == "White") {
					Item.transform.rotation = Quaternion.Euler (Vector3.zero);
				} else if (Item.tag == "Black") {
					Item.transform.rotation = Quaternion.Euler (0, 180, 0);
				}

				// Reactivates pieces that were turned off. Objects that are already active are
				// left alone.
				if(!Item.activeSelf)Item.SetActive (true);
			}
		}
		/// <summary>
		/// Works by table row, not by object. After ChangeSkin(false), the B* objects in rows 0 and
		/// 1 are moved to ranks 1 and 2, named "White…" and tagged "White". GameObject.Find must
		/// locate active objects named "a1".."h2", or accessing .transform throws.
		/// </summary>
		public static void SetWhiteUnitPosition() {
			UnitArray [0, 0].transform.position = GameObject.Find ("a1").transform.position;
			UnitArray [0, 0].name = wr;
			UnitArray [0, 1].transform.position = GameObject.Find ("b1").transform.position;
			UnitArray [0, 1].name = wn;
			UnitArray [0, 2].transform.position = GameObject.Find ("c1").transform.position;
			UnitArray [0, 2].name = wb;
			UnitArray [0, 3].transform.position = GameObject.Find ("d1").transform.position;
			UnitArray [0, 3].name = wq;
			UnitArray [0, 4].transform.position = GameObject.Find ("e1").transform.position;
			UnitArray [0, 4].name = wk;
			UnitArray [0, 5].transform.position = GameObject.Find ("f1").transform.position;
			// String plus int concatenates, giving "WhiteBishop1".
			UnitArray [0, 5].name = wb + 1;
			UnitArray [0, 6].transform.position = GameObject.Find ("g1").transform.position;
			UnitArray [0, 6].name = wn + 1;
			UnitArray [0, 7].transform.position = GameObject.Find ("h1").transform.position;
			UnitArray [0, 7].name = wr + 1;

			// Only the first pawn gets its name here. The loop below names the other seven.
			UnitArray [1, 0].transform.position = GameObject.Find ("a2").transform.position;
			UnitArray [1, 0].name = wp;
			UnitArray [1, 1].transform.position = GameObject.Find ("b2").transform.position;
			UnitArray [1, 2].transform.position = GameObject.Find ("c2").transform.position;
			UnitArray [1, 3].transform.position = GameObject.Find ("d2").transform.position;
			UnitArray [1, 4].transform.position = GameObject.Find ("e2").transform.position;
			UnitArray [1, 5].transform.position = GameObject.Find ("f2").transform.position;
			UnitArray [1, 6].transform.position = GameObject.Find ("g2").transform.position;
			UnitArray [1, 7].transform.position = GameObject.Find ("h2").transform.position;

			// Pawn names get the column index, so i = 3 gives "WhitePawn3". Slot 0 keeps the plain
			// "WhitePawn" set above. A zero Euler rotation faces the white pieces the same way
			// SetActiviti does for the "White" tag.
			for (int i = 0; i < 8; ++i) {
				UnitArray [0, i].tag = "White";
				UnitArray [0, i].transform.rotation = Quaternion.Euler (Vector3.zero);
				UnitArray [1, i].tag = "White";
				if(i>=1)UnitArray [1, i].name = wp + i;
				UnitArray [1, i].transform.rotation = Quaternion.Euler (Vector3.zero);
			}
		}

		/// <summary>
		/// Mirror of SetWhiteUnitPosition. Row 3 goes to rank 7 and row 2 to rank 8, so the pawn
		/// row is the higher table index on this side.
		/// </summary>
		public static void SetBlackUnitPosition() {
			UnitArray [3, 0].transform.position = GameObject.Find ("a7").transform.position;
			UnitArray [3, 0].name = bp;
			UnitArray [3, 1].transform.position = GameObject.Find ("b7").transform.position;
			UnitArray [3, 2].transform.position = GameObject.Find ("c7").transform.position;
			UnitArray [3, 3].transform.position = GameObject.Find ("d7").transform.position;
			UnitArray [3, 4].transform.position = GameObject.Find ("e7").transform.position;
			UnitArray [3, 5].transform.position = GameObject.Find ("f7").transform.position;
			UnitArray [3, 6].transform.position = GameObject.Find ("g7").transform.position;
			UnitArray [3, 7].transform.position = GameObject.Find ("h7").transform.position;

			// Row 2 holds the back-row pieces, placed on a8..h8 and named with the black constants
			// regardless of which object set the current layout put there.
			UnitArray [2, 0].transform.position = GameObject.Find ("a8").transform.position;
			UnitArray [2, 0].name = br;
			UnitArray [2, 1].transform.position = GameObject.Find ("b8").transform.position;
			UnitArray [2, 1].name = bn;
			UnitArray [2, 2].transform.position = GameObject.Find ("c8").transform.position;
			UnitArray [2, 2].name = bb;
			UnitArray [2, 3].transform.position = GameObject.Find ("d8").transform.position;
			UnitArray [2, 3].name = bq;
			UnitArray [2, 4].transform.position = GameObject.Find ("e8").transform.position;
			UnitArray [2, 4].name = bk;
			UnitArray [2, 5].transform.position = GameObject.Find ("f8").transform.position;
			UnitArray [2, 5].name = bb + 1;
			UnitArray [2, 6].transform.position = GameObject.Find ("g8").transform.position;
			UnitArray [2, 6].name = bn + 1;
			UnitArray [2, 7].transform.position = GameObject.Find ("h8").transform.position;
			UnitArray [2, 7].name = br + 1;

			// A 180° turn about Y matches the rotation SetActiviti restores for the "Black" tag.
			// Names again get the column index, for example "BlackPawn5" for i = 5.
			for (int i = 0; i <= 7; ++i) {
				UnitArray [3, i].tag = "Black";
				if (i>=1)UnitArray [3, i].name = bp + i;
				UnitArray [3, i].transform.rotation = Quaternion.Euler (0, 180, 0);

				UnitArray [2, i].tag = "Black";
				UnitArray [2, i].transform.rotation = Quaternion.Euler (0, 180, 0);
			}
		}
	}
}
