/*
 * Gives the digit-display classes a helper that removes leading '0' characters from a character
 * array.
 */
using UnityEngine;

public class scoreSystem : Coordinates {
	/// <summary>
	/// Removes one leading '0' per pass by copying into a shorter array, so x stays 0; "0042"
	/// becomes "42" and "000" becomes an empty array.
	/// </summary>
	public char[] stripZeros(char[] charArray){
		int x = 0;
		bool found = true;
		while(found && x < charArray.Length){
			if(charArray[x] == '0'){
				char[] charArray2 = charArray;
				charArray = new char[charArray.Length - 1];
				for(int y = 0;y < charArray.Length;y ++){
					charArray[y] = charArray2[y + 1];
				}
			} else {
				found = false;
			}
		}
		
		return charArray;
	}
}
