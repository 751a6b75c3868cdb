/*
 * Replaces each later repeat of every character in the attached Text with a newline, so only first
 * occurrences stay visible and the length is unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
public class RemoveDups : MonoBehaviour {
	
	Text theText;
	public Text t2;
	public Text t3;
	public Text t4;
	
	void Start () {
		
		theText = GetComponent<Text>();
		
		string grindString = theText.text;
		StringBuilder strB = new StringBuilder(grindString);
		for (int i = 0; i < strB.Length; i++){
			strB.Replace(strB[i], '\n', i + 1, strB.Length - i - 1);
		}
		
		Debug.Log( grindString.Length );
		Debug.Log(strB.Length);
		theText.text = strB.ToString();
		
	}
}
