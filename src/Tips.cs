/*
 * Shows one random tip in a UI text when the object starts, picking the tip list by the device's
 * system language. Six arrays of nine tips each, one per language, are held as fields, and Start
 * reads Application.systemLanguage once to choose among them. Ukrainian, Russian, French, German
 * and Portuguese are matched by system language, while English is used only through
 * LanguageMenu.isEnglish. In any other case the text is left as it was set in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tip is chosen once in Start, so the label does not change again while this component stays
/// alive.
/// </summary>
public class Tips : MonoBehaviour {

    /// <summary>
    /// Label that receives the tip; it must be assigned in the Inspector before Start runs, because
    /// every matching branch writes to it directly.
    /// </summary>
    public Text CurrentTipText;
    //Массив с советами на каждом языке
    string[] tipsListRu = new string[] { "Заходи каждый день для получения бонусов!", "Следи за уровнем бензина. Отпускай педаль газа, чтобы экономить. Не забывай про тюнинг бензобака.", 
        "Тюнингуй шины, чтобы иметь лучшее сцепление с трассой.", "Следи за предупредительными знаками на трассе.", "Чем выше будет средняя скорость, тем больше бонусных монет можно получить.",
        "На трассах будут встречаться движущиеся платформы. За несколько метров будет стоять знак о предупреждении.", "Тюнингуйте закись азота для более быстрого разгона.",
        "Двигатель - сердце автомобиля. Тюнингуйте его, чтобы машина ехала быстрее.", "Если машина неустойчива - отпускай педаль газа для экономии бензина." };
    /// <summary>
    /// The Ukrainian tips follow the same order as the Russian list, so one index gives the same
    /// advice in each language.
    /// </summary>
    string[] tipsListUa = new string[] { "Приходь щодня для отримання бонусів!", "Стеж за рівнем бензину. Відпускай педаль газу, щоб економити. Не забувай покращувати бензобак.",
        "Покращуй шини, щоб мати краще зчеплення з трасою.", "Стеж за попереджувальними знаками на трасі.", "Чим вище буде середня швидкість, тим більше монет можна отримати.",
        "На трасах зустрічатимуться платформи, що рухаються. За декілька метрів стоятиме знак попередження.", "Покращуй прискорювач для швидшого розгону.",
        "Двигун - серце автомобіля. Покращуй його, щоб машина їхала швидше.", "Якщо машина не стійка - відпускай педаль газу для економії бензину." };
    /// <summary>
    /// The French list holds nine entries, matching the Russian list whose length bounds the index
    /// in every branch of Start.
    /// </summary>
    string[] tipsListFr = new string[] { "Arrive journellement pour une réception un cadeaux!", "File un degré une essence. Congédie un accélérateur, pour économiser. Non oublie améliorer un bac avec une essence.",
        "Améliore un gouttières, pour avoir un une élite accrochage avec une carte.", "File un indices attentionnés sur трасі.", "Que dépasse une allure moyenne, cela un davantage monnaies on peut empocher.",
        "Sur un cartes sont rencontrer un plates-formes, dont avancent. À travers plusieurs mètres est stationner un indice une prévention.", "Améliore un accélérateur pour une dispersion prompte.",
        "Moteur - est un cœur un auto. Améliore le, pour une voiture passa prompt.", "Si une voiture non ferme - congédie un accélérateur pour une économie une essence." };
    /// <summary>
    /// When a tip is added to or removed from any list, tipsListRu must change the same way,
    /// because its length is the upper bound used for all six languages.
    /// </summary>
    string[] tipsListGe = new string[] { "Herkomm täglich für Empfang der Gaben!", "Achte auf Niveau des Benzins. EntlaB Pedal des Gass, auf daB zu einsparen. Nicht vergiB zu bessern Benzins.",
        "Bessre Schienen.", "Achte auf Zeichen an Karte.", "Als höher ist durchschnittliche Flüchtigkeit, desto mehr Geldstücke es darf übernehmen.",
        "An Karten sind zu zusammentreffen Bahnsteige, die bewegen sich. Etliche Meter ist zu dahinterstehen Zeichen der Vorbemerkung.", "Bessre beschleunigt für mehr schnellen Anlauf.",
        "Motor - Herz des Autos. Bessre ihn, auf daB Maschine fuhr schnell.", "Falls Maschine ist nicht beharrlich - entlaß Pedal des Gass für Einsparung des Benzins." };
    /// <summary>
    /// This list is read only when LanguageMenu.isEnglish is set and the system language is none of
    /// the five checked before it.
    /// </summary>
    string[] tipsListEn = new string[] { "Call every day for the receipt of bonuses!", "Watch after the level of petrol. Release a gas pedal, to save. Do not forget about upgrade of petrol tank.",
        "Upgrade of tire, to have the best coupling with a route.", "Watch after preventive signs on a route.", "What higher there will be middle speed, the anymore bonus coins it is possible to get.",
        "There will be locomotive platforms on routes. For a few meters a sign will stand about warning.", "Upgrade nitrous oxide for more rapid acceleration.",
        "A engine is a heart of car. Upgrade him, that a machine went quicker.", "If a machine is not steady - release a gas pedal for the economy of petrol." };
    /// <summary>
    /// The Portuguese list is picked when Application.systemLanguage reports Portuguese.
    /// </summary>
    string[] tipsListPo = new string[] { "Vêm todos os dias para obter bônus!", "Assista ao nível de gasolina. Deixe de lado o pedal do acelerador para salvar. Não se esqueça de sintonizar o tanque de combustível.",
        "Ajustando o pneu para ter uma melhor aderência.", "Atenção aos sinais de advertência na estrada.", "Quanto maior a velocidade média, mais moedas de bônus você pode começar.",
        "Plataformas móveis vai se reunir na pista. Em apenas alguns metros seria um sinal de advertência.", "Ajustando o óxido nitroso para aceleração mais rápida.",
        "O motor - o coração do veículo. Ajustando-o para o carro foi mais rápido.", "Se a máquina não é estável - soltou o pedal do acelerador para a poupança de gasolina." };

    /// <summary>
    /// The languages are tested in a fixed order, so a Ukrainian or Russian system language takes
    /// priority over the English choice made in the language menu.
    /// </summary>
    void Start()
    {
        //Если игра в меню языков, берём нужный язык системы
        if (Application.systemLanguage == SystemLanguage.Ukrainian)
        {
            // Random.Range with integer arguments excludes the upper bound, so with nine tips the
            // index falls between 0 and 8.
            CurrentTipText.text = tipsListUa[Random.Range(0, tipsListRu.Length)];      //Рандомный совет на Украинском языке
        }
        else if (Application.systemLanguage == SystemLanguage.Russian)
        {
            CurrentTipText.text = tipsListRu[Random.Range(0, tipsListRu.Length)];      //Рандомный совет на Русском языке
        }
        else if (Application.systemLanguage == SystemLanguage.French)
        {
            CurrentTipText.text = tipsListFr[Random.Range(0, tipsListRu.Length)];      //Рандомный совет на Французском языке
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            CurrentTipText.text = tipsListGe[Random.Range(0, tipsListRu.Length)];      //Рандомный совет на Немецком языке
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            CurrentTipText.text = tipsListPo[Random.Range(0, tipsListRu.Length)];      //Рандомный совет на Португальском языке
        }
        else if (LanguageMenu.isEnglish)     //Если выбран язык в меню - Английский
        { 
            // When no branch matches, nothing is written and the label keeps its existing text.
            CurrentTipText.text = tipsListEn[Random.Range(0, tipsListRu.Length)];      //Рандомный совет на Английском языке
        }
    }
}
