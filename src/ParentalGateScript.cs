/*
 * Runs an addition gate that the player answers one digit at a time. Question picks the sum,
 * stores its expected digits and resets input; each getResponse call records the next digit and
 * checks the answer once the expected number of digits has arrived. A correct answer clears the
 * error text, calls XmlDownloaderUnityScript's AdClickedOrCloseBtnClicked when
 * interstitialAdsClicked is set, and hides this object. A wrong one clears both digits and shows
 * the question again. The question state is static, so all instances share it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ParentalGateScript : MonoBehaviour {
	
	public Text questiontxt;
	public Text wronganstxt;
	
	public static int a = 0;
	public static int b = 0;
	public static int c = 0;
	public static int noofdigits = 0;
	public static int temp1 = -1;
	public static int temp2 = -1;
	public static int digit1 = -1;
	public static int digit2 = -1;
	
	public bool interstitialAdsClicked = false;
	public bool bannerAdsClicked = false;
	
	public GameObject moreapps;
	
	public void getResponse(int response) {
		// -1 marks a digit not yet entered; Question must run first to set the expected digits.
		if (temp1 == -1) {
			temp1 = response;
			questiontxt.text = "What is  " + a + " + " + b + " = " + temp1 + "_";
		} else if (temp2 == -1) {
			temp2 = response;
			// we have our response. Now proceed.
		}

		if (noofdigits == 2) {
			if (temp2 >= 0) {
				if (temp1 == digit1 && temp2 == digit2) {
					// successful
					wronganstxt.text=string.Empty;
					if(interstitialAdsClicked){
						XmlDownloaderUnityScript.instance.AdClickedOrCloseBtnClicked(true);
						interstitialAdsClicked = false;
					}else if(bannerAdsClicked){
						bannerAdsClicked = false;
						}
					this.gameObject.SetActive(false);
				}
				else {
					wronganstxt.text="Wrong Answer. Try Again.";
					questiontxt.text="What is  "+a+" + "+b+" = ?";
					temp1 = -1;
					temp2 = -1;
				}
			}
		}
		else if(noofdigits == 1) {
			if (temp1 >= 0) {
				if (temp1 == digit1 ) {
					// successful
					wronganstxt.text=string.Empty;
					if(interstitialAdsClicked){
						XmlDownloaderUnityScript.instance.AdClickedOrCloseBtnClicked(true);
						interstitialAdsClicked = false;
					}else if(bannerAdsClicked){
						bannerAdsClicked = false;
					}
					this.gameObject.SetActive(false);
				}
				else {
					wronganstxt.text="Wrong Answer. Try Again.";
					questiontxt.text="What is  "+a+" + "+b+" = ?";
					temp1 = -1;
					temp2 = -1;
				}
			}
		}
	}
	
	public void Question (){
		// Range on ints excludes the upper bound, so a is 1..20 and b is 1..10; a=7, b=8 gives
		// c=15, digit1=1, digit2=5.
		a = UnityEngine.Random.Range (1, 21);
		b = UnityEngine.Random.Range (1, 11);
		c = a + b;
		
		if(c > 9){
			noofdigits = 2;
			digit1 = c / 10;
			digit2 = c % 10;
		}else{
			noofdigits = 1;
			digit1 = c;
			digit2 = 0;
		}
		
		questiontxt.text = "What is  " + a + " + " + b + " = ?";
		wronganstxt.text = string.Empty;
		temp1 = -1;
		temp2 = -1;
		interstitialAdsClicked = false;
		bannerAdsClicked = false;
	}
	
	public void onBackBtn(){
		this.gameObject.SetActive(false);
	}
}
