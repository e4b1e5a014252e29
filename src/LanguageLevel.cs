/*
 * Localises the level's HUD and its pause, win and lose panel labels once, in Awake. English is
 * used when LanguageMenu.isEnglish is set; otherwise the device's system language selects
 * Ukrainian, French, German or Portuguese. Any other language leaves the labels as set in the
 * scene. Each branch sets all 19 labels, and the later ones copy earlier ones, so the order of
 * assignments matters.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageLevel : MonoBehaviour {

 

    public Text Distance;
    public Text Record;
    public Text Speed;

    public Text meanSpeed;
    public Text motorRoll;

    public Text PauseContinue;
    public Text PauseRestart;
    public Text PauseExitToMenu;

    public Text WinTitle;
    public Text WinContinue;
    public Text WinMenu;
    public Text WinCoins;
    public Text WinBonus;

    public Text LoseTitle;
    public Text LoseContinue;

    public Text LoseRestart;
    public Text LoseMenu;
    public Text LoseCoins;
    public Text LoseBonus;


    void Awake()
    {
        // The menu's English flag takes precedence over the system language.
        if (LanguageMenu.isEnglish)
        {
            motorRoll.text = "T/s";

            Distance.text = "Distance:";
            Record.text = "Record:";
            Speed.text = "Speed:";

            meanSpeed.text = "Middle speed";

            PauseContinue.text = "Continue";
            PauseRestart.text = "Restart";
            PauseExitToMenu.text = "Menu";

            WinTitle.text = "You won!";
            WinContinue.text = "Next";
            // WinMenu copies the pause menu text, so it must be set after PauseExitToMenu, and
            // changing that one text changes both labels.
            WinMenu.text = PauseExitToMenu.text;
            WinCoins.text = "Coins";
            WinBonus.text = "Bonus";


            // The lose button and reward labels copy the pause and win texts set above, so these
            // lines must stay after those assignments.
            LoseTitle.text = "You lost!";
            LoseContinue.text = PauseContinue.text;
            LoseMenu.text = PauseExitToMenu.text;
            LoseRestart.text = PauseRestart.text;
            LoseCoins.text = WinCoins.text;
            LoseBonus.text = WinBonus.text;
        }
        else
        if (Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            motorRoll.text = "О/с";

            Distance.text = "Відстань:";
            Record.text = "Рекорд:";
            Speed.text = "Швидкість:";

            meanSpeed.text = "Середня швидкість";

            PauseContinue.text = "Продовжити";
            PauseRestart.text = "Перезапустити";
            PauseExitToMenu.text = "Меню";

            WinTitle.text = "Ти переміг!";
            WinContinue.text = "Далі";
            WinMenu.text = PauseExitToMenu.text;
            WinCoins.text = "Монети";
            WinBonus.text = "Бонус";


            LoseTitle.text = "Ти програв!";
            LoseContinue.text = PauseContinue.text;
            LoseMenu.text = PauseExitToMenu.text;
            LoseRestart.text = PauseRestart.text;
            LoseCoins.text = WinCoins.text;
            LoseBonus.text = WinBonus.text;
        }
        else
        if (Application.systemLanguage == SystemLanguage.French)
        {

            motorRoll.text = "C/s";

            Distance.text = "une distance:";
            Record.text = "un record:";
            Speed.text = "une allure:";

            meanSpeed.text = "une allure moyenne";

            PauseContinue.text = "continuer";
            PauseRestart.text = "avant";
            PauseExitToMenu.text = "une carte";

            WinTitle.text = "Toi triompha!";
            WinContinue.text = "Au-delà";
            WinMenu.text = PauseExitToMenu.text;
            WinCoins.text = "Un monnaies";
            WinBonus.text = "Un cadeau";


            LoseTitle.text = "Toi perdit!";
            LoseContinue.text = PauseContinue.text;
            LoseMenu.text = PauseExitToMenu.text;
            LoseRestart.text = PauseRestart.text;
            LoseCoins.text = WinCoins.text;
            LoseBonus.text = WinBonus.text;

        }
        else
        if (Application.systemLanguage == SystemLanguage.German)
        {
            motorRoll.text = "D/s";

            Distance.text = "Abstand:";
            Record.text = "Höchstleistung:";
            Speed.text = "Flüchtigkeit:";

            meanSpeed.text = "Durchschnittliche Flüchtigkeit";

            PauseContinue.text = "zu Fortführen";
            PauseRestart.text = "Anfangs";
            PauseExitToMenu.text = "Menü";

            WinTitle.text = "Du durchsetzte sich!";
            WinContinue.text = "Weiter";
            WinMenu.text = PauseExitToMenu.text;
            WinCoins.text = "Geldstücke";
            WinBonus.text = "Gabe";


            LoseTitle.text = "Niederlage!";
            LoseContinue.text = PauseContinue.text;
            LoseMenu.text = PauseExitToMenu.text;
            LoseRestart.text = PauseRestart.text;
            LoseCoins.text = WinCoins.text;
            LoseBonus.text = WinBonus.text;
        }
        else
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            motorRoll.text = "G/s";

            Distance.text = "Distância:";
            Record.text = "Registro:";
            Speed.text = "Velocidade:";

            meanSpeed.text = "Velocidade média";

            PauseContinue.text = "Continuar";
            PauseRestart.text = "Restart";
            PauseExitToMenu.text = "Menu";

            WinTitle.text = "Você ganhou!";
            WinContinue.text = "em";
            WinMenu.text = PauseExitToMenu.text;
            WinCoins.text = "Moedas";
            WinBonus.text = "Bônus";

            LoseTitle.text = "Você perdeu!";
            LoseContinue.text = PauseContinue.text;
            LoseMenu.text = PauseExitToMenu.text;
            LoseRestart.text = PauseRestart.text;
            LoseCoins.text = WinCoins.text;
            LoseBonus.text = WinBonus.text;
        }
    }

  

}
