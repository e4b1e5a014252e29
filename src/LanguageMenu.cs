/*
 * Localizes the menu scene's captions once at startup: it picks a language from
 * Application.systemLanguage and writes fixed strings into Text components. Each Text is reached
 * by a hard-coded chain of child indices under the object named "Canvas". Awake stores the
 * English-fallback decision in the static isEnglish flag and then fills one language's set of
 * captions; a language with no branch keeps the scene's authored text. SetChangeButtonText
 * rewrites a single caption passed in by a caller, and it reads isEnglish, so it only gives
 * English wording after some LanguageMenu has run Awake. Every path depends on the exact child
 * order of the Canvas hierarchy, so inserting or reordering children retargets or breaks these
 * writes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must live in a scene with an active GameObject named "Canvas" whose hierarchy matches every
/// index path below, because Awake walks those paths without checking them.
/// </summary>
public class LanguageMenu : MonoBehaviour {
    /// <summary>
    /// Root of every lookup in Awake. It is set there and used nowhere else.
    /// </summary>
    private GameObject Canvas;
    /// <summary>
    /// Static, so it is shared by all instances and readable from SetChangeButtonText without an
    /// instance. It starts false and is recomputed by each Awake. It is true for English and for
    /// every other language in the list in Awake, Unknown included.
    /// </summary>
    public static bool isEnglish = false;
	// Use this for initialization
	void Awake () 
	{
        // GameObject.Find only sees active objects with exactly this name and returns null
        // otherwise; the .gameObject access then throws and no caption is written. On a
        // GameObject, .gameObject returns the same object.
        Canvas = GameObject.Find("Canvas").gameObject;
        // Maps English, many other languages and SystemLanguage.Unknown to the English captions.
        // Ukrainian, French, German and Portuguese are not in the list, so the else-if chain below
        // selects exactly one branch for them. A language in neither group, Russian for example,
        // matches nothing, and the scene keeps its authored text.
        isEnglish = Application.systemLanguage == SystemLanguage.English 
            || Application.systemLanguage == SystemLanguage.Afrikaans 
            || Application.systemLanguage == SystemLanguage.Arabic
            || Application.systemLanguage == SystemLanguage.Basque
            || Application.systemLanguage == SystemLanguage.Bulgarian
            || Application.systemLanguage == SystemLanguage.Catalan
            || Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.ChineseTraditional
            || Application.systemLanguage == SystemLanguage.Czech
            || Application.systemLanguage == SystemLanguage.Danish
            || Application.systemLanguage == SystemLanguage.Dutch
            || Application.systemLanguage == SystemLanguage.Estonian
            || Application.systemLanguage == SystemLanguage.Faroese
            || Application.systemLanguage == SystemLanguage.Finnish
            || Application.systemLanguage == SystemLanguage.Greek
            || Application.systemLanguage == SystemLanguage.Hebrew
            || Application.systemLanguage == SystemLanguage.Hungarian
            || Application.systemLanguage == SystemLanguage.Icelandic
            || Application.systemLanguage == SystemLanguage.Indonesian
            || Application.systemLanguage == SystemLanguage.Italian
            || Application.systemLanguage == SystemLanguage.Japanese
            || Application.systemLanguage == SystemLanguage.Korean
            || Application.systemLanguage == SystemLanguage.Lithuanian
            || Application.systemLanguage == SystemLanguage.Norwegian
            || Application.systemLanguage == SystemLanguage.Polish
            || Application.systemLanguage == SystemLanguage.Romanian
            || Application.systemLanguage == SystemLanguage.SerboCroatian
            || Application.systemLanguage == SystemLanguage.Slovak
            || Application.systemLanguage == SystemLanguage.Slovenian
            || Application.systemLanguage == SystemLanguage.Spanish
            || Application.systemLanguage == SystemLanguage.Swedish
            || Application.systemLanguage == SystemLanguage.Thai
            || Application.systemLanguage == SystemLanguage.Turkish
            || Application.systemLanguage == SystemLanguage.Vietnamese
            || Application.systemLanguage == SystemLanguage.Unknown;
        // All five branches write the same targets in the same order, and only the strings differ,
        // so a change to the hierarchy means editing every branch. If a path throws partway
        // through, the captions already written stay localized and the rest keep their authored
        // text.
        if (Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            // Canvas child 1, then its child 2, holds the five main-menu buttons at indices 0 to
            // 4. Each button's label Text is its first child.
            Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Мапи";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Гараж";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Магазин";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Бонуси";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Вихід";
            // Path 2/0/1/0 reaches the six map cards at indices 0 to 5. Their Text children are
            // found by name ("title", "howToOpen", "record") rather than by index, so each name
            // must exist among a card's direct children. FindChild returns null when it does not,
            // and the GetComponent call that follows then throws.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Гори 1";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Лісова місцевість";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Місто";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Зима";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Гори 2";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Вулкан";
            // Only cards 1 to 5 get an unlock hint; card 0 gets none here. The price rises 500 per
            // card, 5000 + 500 × (index − 1), so card 3 shows 6000. Each hint quotes the previous
            // card's title, which must be kept in step with the title lines above.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 монет або пройти мапу\"Гори 1\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 монет або пройти мапу\"Лісова місцевість\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 монет або пройти мапу\"Місто\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 монет або пройти мапу\"Зима\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 монет або пройти мапу\"Гори 2\"";
            // The loop bound of 6 matches the six titled cards. A seventh card would keep its
            // authored prefix, and a bound above the real child count makes GetChild throw.
            for (int i = 0; i < 6; i++)
            {
                // Only the label prefix is written here. The trailing space is kept so that text
                // appended later reads cleanly.
                Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Рекорд: ";
            }
            // This is the only caption under Canvas child 2, child 2 that this method writes. The
            // \n splits the label over two lines.
            Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Прибрати \n рекламу";
            // Canvas child 2, child 4 carries a single message text on its first child.
            Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Заходь щодня і отримуй бонуси!";
            // Path 2/1/0/0/k/2 labels the six upgrade rows k = 0 to 5; the label is each row's
            // third child (index 2).
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Двигун";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Трансмісія";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Гальма";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Прискорювач";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Бензобак";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Шини";
            // Five car entries sit under 2/1/1/0 at indices 0 to 4. The selected or unselected
            // state is read only from the caption's current text. An exact, case-sensitive match
            // with the literal "Выбрано" gets the selected wording, and anything else gets the
            // select wording.
            for (int i = 0; i < 5; i++)
            {
                // The comparison uses the same literal in all five branches, not the localized
                // one. A second run over already-localized captions therefore turns every caption
                // into the select wording, because the selected ones no longer match.
                if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано"))
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Обрано";
                }
                else
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Обрати";
                }
            }
            // Each car's upgrade button label is the first child of its child 2. All five get the
            // same text whatever their selection state.
            for (int i = 0; i < 5; i++)
            {
                Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Прокачати";
            }
            // Lock hints are written only for cars 1, 3 and 4; cars 0 and 2 get none here. Car 1's
            // hint is on child 0 of its child 3, while cars 3 and 4 use child 1 of that node.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Пройдіть мапу \"Лісова місцевість\"";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Пройдіть мапу \"Зима\" або";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text = "Пройдіть мапу \"Гори 2\" або";
            // Canvas child 2, child 3 holds the video bonus panel. Its first child is the
            // instruction text, split over two lines by \n.
            Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Дивись відео щодня для отримання бонусів. \nЩоб подивитися заблоковане відео, подивись спочатку інші.";
            // Four reward rows sit under 2/3/1/0 at indices 0 to 3. Each row's child 1 receives
            // the reward prefix.
            for (int i = 0; i < 4; i++)
            {
                Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Нагорода: ";
            }
            // Canvas child 3 must itself carry a Text. This write comes last, so a missing
            // component here still leaves every earlier caption localized.
            Canvas.transform.GetChild(3).GetComponent<Text>().text = "Завантаження...";
        }
        else if (isEnglish)
        {
            // Reached for every language in the isEnglish list that is not Ukrainian, so Japanese
            // or Unknown land here as well as English. It writes the same targets as the Ukrainian
            // branch, line for line.
            Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Maps";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Garage";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Shop";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Bonus";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Exit";
            // Card order must match the Ukrainian titles: index 0 and 4 are the two mountain maps,
            // and index 5 is the last.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Mountain 1";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Forest locality";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "City";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Winter";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Mountain 2";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Volcano";
            // Same 500-step price scheme, from 5000 for card 1 to 7000 for card 5. Each hint
            // quotes the English title set above.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 coins or pass a map\"Mountain 1\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 coins or pass a map\"Forest locality\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 coins or pass a map\"City\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 coins or pass a map\"Winter\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 coins or pass a map\"Mountain 2\"";
            // Same six-card bound as in every other branch.
            for (int i = 0; i < 6; i++)
            {
                Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Record: ";
            }
            Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Hide \n an advertisement";
            Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Get in every day to get bonuses!";
            // Upgrade row labels for rows 0 to 5, each on child 2 of its row.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Engine";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Transmission";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Brakes";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Accelerating";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Petrol tank";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Tires";
            // "Selected" and "Select" here are the same words SetChangeButtonText writes for
            // English, so captions from either path agree.
            for (int i = 0; i < 5; i++)
            {
                if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано"))
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Selected";
                }
                else
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Select";
                }
            }
            // All five upgrade buttons get the same label.
            for (int i = 0; i < 5; i++)
            {
                Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Upgrade";
            }
            // Only cars 1, 3 and 4 get a hint; the "or" ending on cars 3 and 4 matches the
            // Ukrainian wording.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Pass a map \"Forest locality\"";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Pass a map \"Winter\" or";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text = "Pass a map \"Mountain 2\" or";
            // Instruction text of the video bonus panel, split over two lines by \n.
            Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Look video every day for the receipt of bonuses. \nTo look the blocked video, look other at first.";
            // Four reward rows, indices 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Reward: ";
            }
            // The loading label is written last, as in every branch.
            Canvas.transform.GetChild(3).GetComponent<Text>().text = "Loading...";
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            // Entered only when the system language is French, which is neither Ukrainian nor in
            // the isEnglish list.
            Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Un Cartes";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Un Garage";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Une Boutique";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Un Bonus";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Une Descente";
            // French titles carry their article. The unlock hints and the garage lock hints below
            // quote them with the article included, so a title change must be copied to those
            // places.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Un monts 1";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Un pays forestier";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Une cité";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Un hiver";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Un monts 2";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Un volcan";
            // Same 5000 to 7000 price steps as the other branches.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "Un 5000 monnaies ou dépasser une carte\"Un monts 1\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "Un 5500 monnaies ou dépasser une carte\"Un pays forestier\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "Un 6000 monnaies ou dépasser une carte\"Une cité\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "Un 6500 monnaies ou dépasser une carte\"Un hiver\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "Un 7000 monnaies ou dépasser une carte\"Un monts 2\"";
            // Same six-card bound.
            for (int i = 0; i < 6; i++)
            {
                Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Un record: ";
            }
            Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Débarrasser \n un prospectus";
            Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Arrive journellement et encaisse un cadeau!";
            // Upgrade row labels for rows 0 to 5.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Moteur";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Une boîte un commandes"; 
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Un freins";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Un accélérateur";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Un bac une essence";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Un gouttières";
            // Same literal test as the other branches. "Choisi" and "Élire" match what
            // SetChangeButtonText writes for French.
            for (int i = 0; i < 5; i++)
            {
                if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано"))
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Choisi";
                }
                else
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Élire";
                }
            }
            // Same label for all five upgrade buttons.
            for (int i = 0; i < 5; i++)
            {
                Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Améliorer";
            }
            // Lock hints for cars 1, 3 and 4 quote the French map titles above.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Dépassent une carte \"Un pays forestier\"";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Dépassent une carte \"Un hiver\" ou";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text = "Dépassent une carte \"Un monts 2\" ou";
            // The instruction text is split over two lines by \n.
            Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Regarde une vidéo journellement pour une réception un cadeaux. \nPour regarder une vidéo bouchée, regarde avant autre.";
            // Four reward rows, indices 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Une distinction: ";
            }
            // The loading label comes last.
            Canvas.transform.GetChild(3).GetComponent<Text>().text = "un chargement...";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            // Entered only for German, after the Ukrainian, English-list and French checks have
            // all failed.
            Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Karten";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Schuppen";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Kaufladen";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Gaben";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Ausgang";
            // The titles for cards 0 and 4 share the same words and differ only by the number, as
            // in the other languages.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "des Gebirges 1";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "Waldsgegend";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Stadt";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Winter";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "des Gebirges 2";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Vulkan";
            // Hints quote the German titles above, with the same 500-step prices.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 Geldstücke oder zu durchmachen Karte\"des Gebirges 1\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 Geldstücke oder zu durchmachen Karte\"Waldsgegend\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 Geldstücke oder zu durchmachen Karte\"Stadt\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 Geldstücke oder zu durchmachen Karte\"Winter\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 Geldstücke oder zu durchmachen Karte\"des Gebirges 2\"";
            // Same six-card bound.
            for (int i = 0; i < 6; i++)
            {
                Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Höchstleistung: ";
            }
            Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Annonce \n zu abdecken";
            Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Hineingeh täglich und bekomm Gaben!";
            // Upgrade row labels for rows 0 to 5.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Motor";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Dose der Abgaben";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Bremsen";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Beschleunigt";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "Tank mit Benzin";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Schienen";
            // Same literal test. Selected captions become "Es ist auserkoren" and all others "Zu
            // erwählen".
            for (int i = 0; i < 5; i++)
            {
                if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано"))
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Es ist auserkoren";
                }
                else
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Zu erwählen";
                }
            }
            // Same label for all five upgrade buttons.
            for (int i = 0; i < 5; i++)
            {
                Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Zu bessern";
            }
            // Lock hints for cars 1, 3 and 4 quote the German titles.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Durchmache Karte \"Waldsgegend\"";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Durchmache Karte \"Winter\" oder";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text = "Durchmache Karte \"des Gebirges 2\" oder";
            // The instruction text is split over two lines by \n.
            Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Anblicke video täglich für Empfang  der Gaben. \nAuf daB zu anblicken unzugänglicher video, anblicke anfangs anderer.";
            // Four reward rows, indices 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Belohnung: ";
            }
            // The loading label comes last.
            Canvas.transform.GetChild(3).GetComponent<Text>().text = "Ladung...";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            // Portuguese is the last branch checked; any language that reaches past it gets no
            // writes at all.
            Canvas.transform.GetChild(1).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "Mapas";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = "Garagem";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(2).GetChild(0).GetComponent<Text>().text = "Loja";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Bônus";
            Canvas.transform.GetChild(1).GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Saída";
            // Card titles are in the same order as in every other branch.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(0).FindChild("title").GetComponent<Text>().text = "Montanha 1";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("title").GetComponent<Text>().text = "área de floresta";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("title").GetComponent<Text>().text = "Cidade";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("title").GetComponent<Text>().text = "Inverno";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("title").GetComponent<Text>().text = "Montanha 2";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("title").GetComponent<Text>().text = "Vulcão";
            // Same 500-step price scheme, quoting the Portuguese titles.
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(1).FindChild("howToOpen").GetComponent<Text>().text = "5000 moedas ou ir mapa\"Montanha 1\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(2).FindChild("howToOpen").GetComponent<Text>().text = "5500 moedas ou ir mapa\"área de floresta\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(3).FindChild("howToOpen").GetComponent<Text>().text = "6000 moedas ou ir mapa\"Cidade\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(4).FindChild("howToOpen").GetComponent<Text>().text = "6500 moedas ou ir mapa\"Inverno\"";
            Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(5).FindChild("howToOpen").GetComponent<Text>().text = "7000 moedas ou ir mapa\"Montanha 2\"";
            // Same six-card bound.
            for (int i = 0; i < 6; i++)
            {
                Canvas.transform.GetChild(2).GetChild(0).GetChild(1).GetChild(0).GetChild(i).FindChild("record").GetComponent<Text>().text = "Registro: ";
            }
            Canvas.transform.GetChild(2).GetChild(2).GetChild(1).GetChild(0).GetChild(1).GetChild(5).GetChild(0).GetComponent<Text>().text = "Remova\n os anúncios";
            Canvas.transform.GetChild(2).GetChild(4).GetChild(0).GetComponent<Text>().text = "Vem todos os dias e obter bônus!";
            // Upgrade row labels for rows 0 to 5.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = "Motor";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetChild(2).GetComponent<Text>().text = "Transmissão";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(2).GetChild(2).GetComponent<Text>().text = "Freios";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(3).GetChild(2).GetComponent<Text>().text = "Acelerador";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(4).GetChild(2).GetComponent<Text>().text = "PetrolTank";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(5).GetChild(2).GetComponent<Text>().text = "Pneus";
            // Same literal test. "Eleito" and "Selecionar" match what SetChangeButtonText writes
            // for Portuguese.
            for (int i = 0; i < 5; i++)
            {
                if (Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text.Equals("Выбрано"))
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Eleito";
                }
                else
                {
                    Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>().text = "Selecionar";
                }
            }
            // Same label for all five upgrade buttons.
            for (int i = 0; i < 5; i++)
            {
                Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<Text>().text = "Melhorar";
            }
            // Lock hints for cars 1, 3 and 4 quote the Portuguese titles.
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = "Mapa completo \"área de floresta\"";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(3).GetChild(3).GetChild(1).GetComponent<Text>().text = "Mapa completo \"Inverno\" ou";
            Canvas.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(4).GetChild(3).GetChild(1).GetComponent<Text>().text = "Mapa completo \"Montanha 2\" ou";
            // The instruction text is split over two lines by \n.
            Canvas.transform.GetChild(2).GetChild(3).GetChild(0).GetComponent<Text>().text = "Veja vídeos diariamente para obter bônus. \nPara ver o vídeo bloqueado primeiro ver os outros.";
            // Four reward rows, indices 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                Canvas.transform.GetChild(2).GetChild(3).GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Text>().text = "Prêmio: ";
            }
            // The loading label comes last.
            Canvas.transform.GetChild(3).GetComponent<Text>().text = "Carregamento...";
        }
	}
    /// <summary>
    /// Localizes one caption, testing languages in the same order as Awake. The caption should hold
    /// the literal "Выбрать" for the unselected state, which is a different literal from the one
    /// Awake tests; it becomes the select wording, and any other text becomes the selected wording.
    /// Once written, the caption no longer matches, so a second call always gives the selected
    /// wording. isEnglish is read, not recomputed, so before any Awake runs, English-list systems
    /// leave the caption untouched. A null caption throws only for the five handled cases; for
    /// other languages it is never read.
    /// </summary>
    public static void SetChangeButtonText(Text caption)
    {
        if (Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            // Only an exact, case-sensitive match counts as the unselected state.
            if (caption.text.Equals("Выбрать"))
            {
                caption.text = "Обрати";
            }
            else
            {
                caption.text = "Поточна";
            }
        }
        else if (isEnglish)
        {
            // Reached only after Awake has set isEnglish, for English or any other language on its
            // list.
            if (caption.text.Equals("Выбрать"))
            {
                caption.text = "Select";
            }
            else
            {
                caption.text = "Selected";
            }
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            // French pair, the same words Awake writes.
            if (caption.text.Equals("Выбрать"))
            {
                caption.text = "Élire";
            }
            else
            {
                caption.text = "Choisi";
            }
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            // German pair, checked only after the earlier branches have failed.
            if (caption.text.Equals("Выбрать"))
            {
                caption.text = "Zu erwählen";
            }
            else
            {
                caption.text = "es ist auserkoren";
            }
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            // Portuguese is checked last. For any other language the caption keeps whatever text
            // it already had.
            if (caption.text.Equals("Выбрать"))
            {
                caption.text = "Selecionar";
            }
            else
            {
                caption.text = "Eleito";
            }
        }
    }
}
