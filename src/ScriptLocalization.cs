/*
 * Localizes the start screen once, in Awake, from the device language. A listed language hides the
 * logo image and writes a translated title into txtLogo, and every branch sets the exit prompt and
 * its yes and no labels. Awake runs before any Start, so the texts are in place before other
 * scripts begin. StopScript.Differentlanguage switches on the same language names for the animal
 * captions, so a language added here belongs there too.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScriptLocalization : MonoBehaviour {
	
	/// <summary>
	/// All five references must be assigned in the scene, because every branch writes to them.
	/// </summary>
	public Text txtLogo;
	public Text exittxt;
	public Text yestxt;
	public Text notxt;
	
	public GameObject imgLogo;
	
	void Awake () {
        // Matches the enum value's name as a string, exactly and case-sensitively; any value
        // without a case, English included, reaches default.
        switch (Application.systemLanguage.ToString())
        {
            // Each case label is a SystemLanguage name; a misspelled label still compiles but
            // never matches.
            case "French":
                // Listed languages swap the logo image for the text title, while default does the
                // reverse, so every branch sets both states explicitly.
                imgLogo.SetActive(false);
                txtLogo.text = "apprendre sons d'animaux safari";
                // The prompt quotes the no button's label, so exittxt and notxt must be kept in
                // agreement whenever a translation is edited.
                exittxt.text = "Voulez-vous vraiment quitter ? Appuyez sur « Non » de continuer à jouer.";
                yestxt.text = "Oui";
                notxt.text = "Non";
                break;
            case "Spanish":
                imgLogo.SetActive(false);
                txtLogo.text = "aprender animales sonidos safari";
                exittxt.text = "¿Realmente desea salir? Presiona 'No' para seguir jugando.";
                yestxt.text = "Sí";
                notxt.text = "No";
                break;
            case "Chinese":
                imgLogo.SetActive(false);
                txtLogo.text = "学习动物声音野生动物园";
                exittxt.text = "確實要退出嗎？按否繼續玩下去。";
                yestxt.text = "是的";
                notxt.text = "否";
                break;
            case "Japanese":
                imgLogo.SetActive(false);
                txtLogo.text = "動物がサファリに聞こえる学びます";
                exittxt.text = "終了してもよろしいですか。押して、再生し続ける ' いいえ'。";
                yestxt.text = "はい";
                notxt.text = "いいえ";
                break;
            case "Korean":
                imgLogo.SetActive(false);
                txtLogo.text = "동물 사파리 소리를 배울 수";
                exittxt.text = "종료 하 시겠습니까? 계속 재생 하려면 ' 아니요'를 누릅니다.";
                yestxt.text = "예";
                notxt.text = "아니요";
                break;
            case "German":
                imgLogo.SetActive(false);
                txtLogo.text = "lernen Tierlaute Safari";
                // The escaped quotes put literal double quotes around the button label inside the
                // string.
                exittxt.text = "Möchten Sie wirklich beenden? Klicken Sie auf \"Nein\" zum weiterspielen."; 
                yestxt.text = "Ja";
                notxt.text = "Nein";
                break;
            case "Italian":
                imgLogo.SetActive(false);
                txtLogo.text = "imparare suoni degli animali safari";
                exittxt.text = "Vuoi davvero uscire? Premere 'No' per continuare a giocare.";
			    yestxt.text = "Sì";
                notxt.text = "No";
                break;
            case "Portuguese":
                imgLogo.SetActive(false);
                txtLogo.text = "aprender sons de animais safari";
                exittxt.text = "Você realmente quer sair? Pressione 'Não' para continuar a jogar.";
                yestxt.text = "Sim";
                notxt.text = "Não";
                break;
            case "Danish":
                imgLogo.SetActive(false);
                txtLogo.text = "lære dyrelyde safari";
                exittxt.text = "Vil du afslutte? Tryk på \"Nej\" til at holde spille.";
                yestxt.text = "Ja";
                notxt.text = "Nej";
                break;
            case "Greek":
                imgLogo.SetActive(false);
                txtLogo.text = "να μάθουν τους ήχους των ζώων σαφάρι";
                exittxt.text = "Θέλετε πραγματικά να βγείτε; Πατήστε το 'Όχι' για να συνεχίσετε να παίζετε.";
                yestxt.text = "Ναι";
                notxt.text = "Όχι";
                break;
            case "Indonesian":
                imgLogo.SetActive(false);
                txtLogo.text = "belajar suara binatang safari";
                exittxt.text = "Apakah Anda benar-benar ingin keluar? Tekan 'Tidak' untuk tetap bermain.";
                yestxt.text = "Ya";
                notxt.text = "Tidak";
                break;
            case "Norwegian":
                imgLogo.SetActive(false);
                txtLogo.text = "lære dyrelyder safari";
                exittxt.text = "Vil du virkelig avslutte? Trykk på 'Nei' for å fortsette å spille.";
                yestxt.text = "Ja";
                notxt.text = "Nei";
                break;
            case "Russian":
                imgLogo.SetActive(false);
                txtLogo.text = "узнать звуки животных сафари";
                exittxt.text = "Вы действительно хотите выйти? Нажмите «Нет», чтобы продолжить игру.";
                yestxt.text = "Да";
				notxt.text = "Нет";
                break;
            case "Swedish":
                imgLogo.SetActive(false);
                txtLogo.text = "lära djurläten safari";
                exittxt.text = "Vill du verkligen avsluta? Tryck på 'Nej' för att fortsätta spela.";
                yestxt.text = "Ja";
                notxt.text = "Nej";
                break;
            case "Turkish":
                imgLogo.SetActive(false);
                txtLogo.text = "Hayvan safari sesleri öğrenmek";
                exittxt.text = "Gerçekten çıkmak istiyor musunuz? Oynamaya devam etmeniz için ' Hayır' tuşuna basın."; 
                yestxt.text = "Evet";
                notxt.text = "Hayır";
                break;
            case "Vietnamese":
                imgLogo.SetActive(false);
                txtLogo.text = "học động vật săn âm thanh";
                exittxt.text = "Bạn có thực sự muốn thoát không? Bấm 'Không' để tiếp tục chơi.";
                yestxt.text = "Vâng";
                notxt.text = "Không";
                break;
            // Fallback state: logo image visible, txtLogo empty so only the image carries the
            // title, and English prompt and labels.
            default:
                imgLogo.SetActive(true);
                txtLogo.text = string.Empty;
                exittxt.text = "Do you really want to exit? Press 'No' to keep playing.";
                yestxt.text = "Yes";
                notxt.text = "No";
                break;
		}
	}
}
