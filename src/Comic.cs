/*
 * Shows a five-page comic whose range depends on the stored OPTION: "NewGame" uses pages 1 to 5
 * and "END" uses pages 6 to 10, the last of which lists the stored difficulty, play time and death
 * count. Next and Prev step PagNum and show or hide the navigation buttons at each end. PagStatus
 * then hides every page and shows the current one with its text in the stored language. Close
 * loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Comic : MonoBehaviour {
	
	private int PagNum;
	public string Language = "";
	public Text PageNumber;
	public GameObject btnNext;
	public GameObject btnPrev;
	public GameObject P1;
	public GameObject P1_TXT_ESP;
	public GameObject P1_TXT_ENG;
	public GameObject P2;
	public GameObject P2_TXT_ESP;
	public GameObject P2_TXT_ENG;
	public GameObject P3;
	public GameObject P3_TXT_ESP;
	public GameObject P3_TXT_ENG;
	public GameObject P4;
	public GameObject P4_TXT_ESP;
	public GameObject P4_TXT_ENG;
	public GameObject P5;
	public GameObject P6;
	public GameObject P6_TXT_ESP;
	public GameObject P6_TXT_ENG;
	public GameObject P7;
	public GameObject P7_TXT_ESP;
	public GameObject P7_TXT_ENG;
	public GameObject P8;
	public GameObject P8_TXT_ESP;
	public GameObject P8_TXT_ENG;
	public GameObject P9;
	public GameObject P9_TXT_ESP;
	public GameObject P9_TXT_ENG;
	public GameObject P10;
	public GameObject P10_TXT_ESP;
	public GameObject P10_TXT_ENG;
	public Text P10_TXTMode_ESP;
	public Text P10_TXTTime_ESP;
	public Text P10_TXTDeaths_ESP;
	public Text P10_TXTMode_ENG;
	public Text P10_TXTTime_ENG;
	public Text P10_TXTDeaths_ENG;
	public GameObject Loading;
	public Text LoadingTxt;
 	private string Option;
	private float PlayTimer;
	private string strTimer;
	public void Start (){
		Option = PlayerPrefs.GetString("OPTION");
		Language = PlayerPrefs.GetString("Language");
		// An empty stored language defaults to English and is written back, so later reads get it
		// too.
		if (Language == "") {
			Language = "ENG";
			PlayerPrefs.SetString("Language", Language);
		}
		// PagNum starts one before the first page because Next increments before showing. This
		// gives page 1 for a new game or page 6 for the ending; any other OPTION shows no page.
		if (Option == "NewGame") {
			PagNum = 0;
			btnPrev.SetActive(false);
			Next();
		}
		if (Option == "END") {
			PagNum = 5;
			btnPrev.SetActive(false);
			Next();
		}
	}
	
	public void Update (){
	}
	
	public void Prev (){
		PagNum -= 1;
		// Reaching the first page of the range, 1 or 6, hides Prev since nothing comes before it.
		if (Option == "NewGame") {
			if (PagNum == 1) {
				btnPrev.SetActive(false);
				btnNext.SetActive(true);
				PagNum = 1;
			}
		}
		if (Option == "END") {
			if (PagNum == 6) {
				btnPrev.SetActive(false);
				btnNext.SetActive(true);
				PagNum = 6;
			}
		}
		// Coming back from the last page brings back the Next button that was hidden there.
		if (PagNum < 10) btnNext.SetActive(true);
		PagStatus(PagNum);
	}
	
	public void Next (){
		// Reaching the last page, 5 or 10, hides Next. Reaching the second page, 2 or 7, brings
		// back Prev, which Start hid on the first page.
		PagNum += 1;
		if (Option == "NewGame") { 
			if (PagNum == 5) {
				btnNext.SetActive(false);
				PagNum = 5;
				
			}
		}
		if (Option == "END") {
			if (PagNum == 10) {
				btnNext.SetActive(false);
				PagNum = 10;
			}
		}
		if (Option == "NewGame") {
			if (PagNum == 2) {
				btnPrev.SetActive(true);
			}
		}
		if (Option == "END") {
			if (PagNum == 7) {
				btnPrev.SetActive(true);
			}
		}
		
		PagStatus(PagNum);
	}
	
	public void PagStatus (int PageNum){
		// The ending pages are also numbered from 1, so page 8 reads "3/5".
		if (Option == "NewGame") PageNumber.text = PageNum + "/5";
		if (Option == "END") PageNumber.text = (PageNum - 5) + "/5";
		// PagDisable turns off only the ten page objects; each case then turns on its page and the
		// text object for ESP or ENG.
		switch (PageNum)
		{
			case 1:
				PagDisable();
				P1.SetActive(true);
				if (Language == "ESP") P1_TXT_ESP.SetActive(true);
				if (Language == "ENG") P1_TXT_ENG.SetActive(true);
				break;
			case 2:
				PagDisable();
				P2.SetActive(true);
				if (Language == "ESP") P2_TXT_ESP.SetActive(true);
				if (Language == "ENG") P2_TXT_ENG.SetActive(true);
				break;
			case 3:
				PagDisable();
				P3.SetActive(true);
				if (Language == "ESP") P3_TXT_ESP.SetActive(true);
				if (Language == "ENG") P3_TXT_ENG.SetActive(true);
				break;
			case 4:
				PagDisable();
				P4.SetActive(true);
				if (Language == "ESP") P4_TXT_ESP.SetActive(true);
				if (Language == "ENG") P4_TXT_ENG.SetActive(true);
				break;
			case 5:
				PagDisable();
				// Page 5 has no language text object.
				P5.SetActive(true);
				break;
			case 6:
				PagDisable();
				P6.SetActive(true);
				if (Language == "ESP") P6_TXT_ESP.SetActive(true);
				if (Language == "ENG") P6_TXT_ENG.SetActive(true);
				break;
			case 7:
				PagDisable();
				P7.SetActive(true);
				if (Language == "ESP") P7_TXT_ESP.SetActive(true);
				if (Language == "ENG") P7_TXT_ENG.SetActive(true);
				break;
			case 8:
				PagDisable();
				P8.SetActive(true);
				if (Language == "ESP") P8_TXT_ESP.SetActive(true);
				if (Language == "ENG") P8_TXT_ENG.SetActive(true);
				break;
			case 9:
				PagDisable();
				P9.SetActive(true);
				if (Language == "ESP") P9_TXT_ESP.SetActive(true);
				if (Language == "ENG") P9_TXT_ENG.SetActive(true);
				break;
			case 10:
				PagDisable();
				P10.SetActive(true);
				string Diff;
				int Death;
				// The summary comes from values stored under TIME, Difficulty and DEAD; missing
				// keys give 0 or an empty string.
				PlayTimer = PlayerPrefs.GetFloat("TIME");
				Diff = PlayerPrefs.GetString("Difficulty");
				Death = PlayerPrefs.GetInt("DEAD");
				TotalTimer();
				if (Language == "ESP") {
					// Only the Spanish text maps the difficulty: empty becomes NORMAL and HARD
					// becomes DIFÍCIL. The English line shows the stored string as is, even when
					// empty.
					if (Diff=="NORMAL" || Diff=="") Diff="NORMAL";
					if (Diff=="HARD") Diff="DIFÍCIL";
					P10_TXT_ESP.SetActive(true);
					P10_TXTMode_ESP.text = "MODO:  " + Diff;
					P10_TXTTime_ESP.text = "TIEMPO:  " + strTimer;
					P10_TXTDeaths_ESP.text = "MUERTES:  " + Death;
				}
				if (Language == "ENG") {
					P10_TXT_ENG.SetActive(true);
					P10_TXTMode_ENG.text = "MODE:  " + Diff;
					P10_TXTTime_ENG.text = "TIME:  " + strTimer;
					P10_TXTDeaths_ENG.text = "DEATHS:  " + Death;
				}
				break;
		}
	}
	public void PagDisable(){
		P1.SetActive(false);
		P2.SetActive(false);
		P3.SetActive(false);
		P4.SetActive(false);
		P5.SetActive(false);
		P6.SetActive(false);
		P7.SetActive(false);
		P8.SetActive(false);
		P9.SetActive(false);
		P10.SetActive(false);
	}
	
	public void Close (){
		if (Language == "ESP") LoadingTxt.text = "LEYENDO...";
		if (Language == "ENG") LoadingTxt.text = "LOADING...";
		Loading.SetActive(true);
		// A new game continues into the 1_Hospital scene; the ending and any other OPTION go to
		// 1_Cover.
		if (Option == "NewGame") Application.LoadLevel("1_Hospital");
		else Application.LoadLevel("1_Cover");
	}
	public void TotalTimer (){
	    // Whole minutes and seconds are truncated, so 125.7 seconds becomes "02 : 05 ".
	    int minutes = (int)(PlayTimer / 60);
		int seconds = (int)(PlayTimer % 60);
		strTimer = string.Format("{0:00} : {1:00} ", minutes, seconds);
	}
	
}
