/*
 * Holds the colour arrays for each theme and picks the theme index i at start from the saved
 * "color" preference. It then saves the next index, so each new play moves on to the following
 * theme.
 */
using UnityEngine;

public class color_picker : MonoBehaviour {
		public Color[] rr_ll_colors;
		public Color[] right_left_colors;
		public Color[] middle_colors;
		public Color[] bg_colors;
		public Color[] snake_colors;
		public Color[] tree_color;
		/// <summary>
		/// Theme index; color_changer_first_block reads it to index right_left_colors.
		/// </summary>
		public int i;
		// Use this for initialization
		void Start ()
		{
			i = PlayerPrefs.GetInt ("color");
			// The saved value was already advanced by the previous start. Stepping it back one,
			// never below zero, replays the same theme: saved 5 becomes 4, and 4 is used again.
			if (comman_script.isresumed) {
				if (i > 0) {
					i--;
				}
				PlayerPrefs.SetInt ("color", i);
			}
			// 0 is replaced by 1, saving 2; 1 to 10 save i + 1; 11 uses 0 and saves 0, so the next
			// play reads 0 and uses 1. Any other value is used and left as it is.
			if (i == 0) {
					i = 1;
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 1) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 2) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 3) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 4) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 5) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 6) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 7) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 8) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 9) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 10) {
				PlayerPrefs.SetInt ("color", i + 1);
						} else if (i == 11) {
								i = 0;
				PlayerPrefs.SetInt ("color", 0);
						}
		 
		}
}
