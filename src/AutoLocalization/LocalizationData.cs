/*
 * Holds a static table of UI texts and one shared current language. A Localizer asks GetText for
 * its key's text: the key's enum number picks the row and the language's distance from English
 * picks the column. ChangeLanguage stores the new language first and then has every found
 * Localizer redraw, so their texts are read again in that language. The table must stay in step
 * with both enums: a new key needs a row at the same position, and each row needs one entry per
 * language in column order.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
	/// <summary>
	/// The texts of every LocalizedTextKey in every AvailableLanguage, and the current language.
	/// ChangeLanguage renews every shown Localizer; one shown later reads the current language in
	/// its OnEnable.
	/// </summary>
	public class LocalizationData {
		/// <summary>
		/// The one shared instance, made when the class is first used; the language lives in it,
		/// while the text table is static and shared anyway.
		/// </summary>
		public static readonly LocalizationData Entity = new LocalizationData();
		
		/// <summary>
		/// Starts as English and changes only through ChangeLanguage; every caller of Entity sees
		/// the same value.
		/// </summary>
		AvailableLanguage m_Language = AvailableLanguage.English;
		
		/// <summary>
		/// Remembers the language, then sends UpdateUI to the Localizer of every active text.
		/// </summary>
		public void ChangeLanguage(AvailableLanguage language) {
			// The language is stored before any Localizer is told to redraw, so the UpdateUI calls
			// below read the new language through GetText; in the other order they would redraw in
			// the old one.
			m_Language = language;
			// With UnityEngine imported, Object here is UnityEngine.Object. FindObjectsOfType
			// finds only active objects, and the foreach casts each one it returns to Localizer.
			foreach (Localizer localizer in Object.FindObjectsOfType(typeof(Localizer))) {
				// Execute calls UpdateUI on every component of the localizer's GameObject that
				// implements LocalizerInterface, with null event data since the call uses none. An
				// object carrying two Localizers is found twice, so its handlers run twice.
				ExecuteEvents.Execute<LocalizerInterface>(localizer.gameObject, null, (x, y) => x.UpdateUI());
			}
		}
		
		/// <summary>
		/// The text of the key in the current language.
		/// </summary>
		public string GetText(LocalizedTextKey key) {
			// The key's enum number is the row index, so the table's rows must follow
			// LocalizedTextKey's order; the sixth key, for example, reads row 5. A number past the
			// last row throws IndexOutOfRangeException.
			string[] texts = m_Texts[(int)key];
			// The column is the language's number minus English's, so with the languages numbered
			// in the table's column order English reads column 0 and French column 7; BtnLoadGame
			// in French therefore gives Continuer. A language numbered below English or past the
			// last column throws IndexOutOfRangeException.
			return texts[(int)m_Language - (int)AvailableLanguage.English];
		}
		
		// One row per LocalizedTextKey, in the enum's order; one column per AvailableLanguage, in the
		// enum's order: English, Japanese, ChineseSimplified, ChineseTraditional, Korean, Spanish,
		// German, French, Russian, Italian, Portuguese.
		static readonly string[][] m_Texts = new string[][] {
			// BtnPlayStart
			new string[] { "Start", "スタート", "开始", "開始", "시작", "Empezar", "Start", "Jouer", "Начать", "Inizia", "Iniciar" },
			// BtnLoadGame
			new string[] { "Continue", "つづきから", "继续", "繼續", "이어하기", "Continuar", "Fortsetzen", "Continuer", "Продолжить", "Continua", "Continuar" },
			// BtnHowToPlay
			new string[] { "How to Play", "あそびかた", "玩法说明", "玩法說明", "게임 방법", "Cómo jugar", "Anleitung", "Comment jouer", "Как играть", "Come giocare", "Como jogar" },
			// Menu
			new string[] { "Menu", "メニュー", "菜单", "選單", "메뉴", "Menú", "Menü", "Menu", "Меню", "Menu", "Menu" },
			// Language
			new string[] { "Language", "言語", "语言", "語言", "언어", "Idioma", "Sprache", "Langue", "Язык", "Lingua", "Idioma" },
			// HelpTitle1
			new string[] { "Look Around", "見わたす", "环顾四周", "環顧四周", "둘러보기", "Mira a tu alrededor", "Umsehen", "Regarder autour", "Осмотритесь", "Guardati intorno", "Olhe ao redor" },
			// HelpTips1
			new string[] {
				"Tap the arrows to turn to another wall.",
				"矢印をタップすると、となりの壁に向きを変えます。",
				"点击箭头可以转向其他墙面。",
				"點擊箭頭可以轉向其他牆面。",
				"화살표를 탭하면 다른 벽으로 방향을 바꿉니다.",
				"Toca las flechas para girar hacia otra pared.",
				"Tippe auf die Pfeile, um dich zu einer anderen Wand zu drehen.",
				"Touchez les flèches pour vous tourner vers un autre mur.",
				"Нажимайте на стрелки, чтобы повернуться к другой стене.",
				"Tocca le frecce per girarti verso un'altra parete.",
				"Toque nas setas para virar para outra parede."
			},
			// HelpTitle2
			new string[] { "Investigate", "しらべる", "调查", "調查", "조사하기", "Investiga", "Untersuchen", "Examiner", "Исследуйте", "Esamina", "Investigue" },
			// HelpTips2
			new string[] {
				"Tap anything that catches your eye to take a closer look.",
				"気になるところをタップすると、近くで調べられます。",
				"点击可疑的地方可以仔细查看。",
				"點擊可疑的地方可以仔細查看。",
				"궁금한 곳을 탭하면 자세히 살펴볼 수 있습니다.",
				"Toca lo que te llame la atención para verlo de cerca.",
				"Tippe auf alles, was dir auffällt, um es genauer anzusehen.",
				"Touchez ce qui attire votre attention pour l'examiner de près.",
				"Нажмите на то, что привлекло внимание, чтобы рассмотреть поближе.",
				"Tocca ciò che ti incuriosisce per guardarlo da vicino.",
				"Toque no que chamar sua atenção para ver de perto."
			},
			// HelpTitle3
			new string[] { "Items", "アイテム", "道具", "道具", "아이템", "Objetos", "Gegenstände", "Objets", "Предметы", "Oggetti", "Itens" },
			// HelpTips3
			new string[] {
				"Tap an item to select it, and tap it again to zoom in.",
				"アイテムをタップで選択、もう一度タップで拡大します。",
				"点击道具即可选中，再次点击可放大查看。",
				"點擊道具即可選取，再次點擊可放大查看。",
				"아이템을 탭하면 선택되고, 한 번 더 탭하면 확대됩니다.",
				"Toca un objeto para seleccionarlo y otra vez para ampliarlo.",
				"Tippe auf einen Gegenstand, um ihn auszuwählen, und erneut, um ihn zu vergrößern.",
				"Touchez un objet pour le sélectionner, puis à nouveau pour l'agrandir.",
				"Нажмите на предмет, чтобы выбрать его, и ещё раз, чтобы увеличить.",
				"Tocca un oggetto per selezionarlo e toccalo di nuovo per ingrandirlo.",
				"Toque em um item para selecioná-lo e toque de novo para ampliá-lo."
			},
			// HelpTitle4
			new string[] { "Hints", "ヒント", "提示", "提示", "힌트", "Pistas", "Hinweise", "Indices", "Подсказки", "Suggerimenti", "Dicas" },
			// HelpTips4
			new string[] {
				"Stuck? Tap the hint button for a hint about this screen.",
				"困ったらヒントボタンをタップ。今の画面のヒントが見られます。",
				"卡关了？点击提示按钮，查看当前画面的提示。",
				"卡關了？點擊提示按鈕，查看目前畫面的提示。",
				"막혔다면 힌트 버튼을 탭하세요. 지금 화면의 힌트를 볼 수 있습니다.",
				"¿Atascado? Toca el botón de pista para ver una pista de esta pantalla.",
				"Nicht weiter? Tippe auf den Hinweis-Knopf für einen Hinweis zu diesem Bild.",
				"Bloqué ? Touchez le bouton d'indice pour un indice sur cet écran.",
				"Застряли? Нажмите кнопку подсказки, чтобы получить подсказку к этому экрану.",
				"Bloccato? Tocca il pulsante dei suggerimenti per un aiuto su questa schermata.",
				"Travou? Toque no botão de dica para ver uma dica desta tela."
			},
			// HelpTitle5
			new string[] { "Saving", "セーブ", "存档", "存檔", "저장", "Guardar", "Speichern", "Sauvegarde", "Сохранение", "Salvataggio", "Salvar" },
			// HelpTips5
			new string[] {
				"Your progress is saved automatically. Choose Continue on the title screen to resume.",
				"進行状況は自動でセーブされます。タイトル画面の「つづきから」で再開できます。",
				"进度会自动保存。在标题画面选择“继续”即可接着玩。",
				"進度會自動儲存。在標題畫面選擇「繼續」即可接著玩。",
				"진행 상황은 자동으로 저장됩니다. 타이틀 화면의 '이어하기'로 다시 시작하세요.",
				"Tu progreso se guarda automáticamente. Elige Continuar en la pantalla de título para seguir.",
				"Dein Fortschritt wird automatisch gespeichert. Wähle im Titelbildschirm „Fortsetzen“, um weiterzuspielen.",
				"Votre progression est sauvegardée automatiquement. Choisissez Continuer sur l'écran titre pour reprendre.",
				"Прогресс сохраняется автоматически. Выберите «Продолжить» на титульном экране, чтобы вернуться к игре.",
				"I progressi vengono salvati automaticamente. Scegli Continua nella schermata del titolo per riprendere.",
				"Seu progresso é salvo automaticamente. Escolha Continuar na tela de título para retomar."
			},
			// WatchAds
			new string[] {
				"Watch an ad to see a hint?",
				"広告を見てヒントを表示しますか？",
				"要观看广告来查看提示吗？",
				"要觀看廣告來查看提示嗎？",
				"광고를 보고 힌트를 확인하시겠습니까?",
				"¿Ver un anuncio para obtener una pista?",
				"Werbung ansehen, um einen Hinweis zu erhalten?",
				"Regarder une publicité pour voir un indice ?",
				"Посмотреть рекламу, чтобы получить подсказку?",
				"Guardare una pubblicità per vedere un suggerimento?",
				"Assistir a um anúncio para ver uma dica?"
			},
			// Congrats
			new string[] { "Congratulations!", "おめでとう！", "恭喜！", "恭喜！", "축하합니다!", "¡Felicidades!", "Glückwunsch!", "Félicitations !", "Поздравляем!", "Congratulazioni!", "Parabéns!" },
			// EscapeSuccess
			new string[] { "You escaped!", "脱出成功！", "逃脱成功！", "逃脫成功！", "탈출 성공!", "¡Has escapado!", "Du bist entkommen!", "Vous vous êtes échappé !", "Вы сбежали!", "Sei fuggito!", "Você escapou!" },
			// LostData
			new string[] {
				"Your saved data will be lost.",
				"セーブデータは消えてしまいます。",
				"存档数据将会丢失。",
				"存檔資料將會遺失。",
				"저장된 데이터가 사라집니다.",
				"Se perderán los datos guardados.",
				"Deine gespeicherten Daten gehen verloren.",
				"Vos données sauvegardées seront perdues.",
				"Сохранённые данные будут потеряны.",
				"I dati salvati andranno persi.",
				"Os dados salvos serão perdidos."
			},
			// WantToProceed
			new string[] { "Do you want to proceed?", "よろしいですか？", "确定要继续吗？", "確定要繼續嗎？", "계속하시겠습니까?", "¿Deseas continuar?", "Möchtest du fortfahren?", "Voulez-vous continuer ?", "Продолжить?", "Vuoi procedere?", "Deseja prosseguir?" },
			// EscapeGame
			new string[] { "Escape Game", "脱出ゲーム", "密室逃脱", "密室逃脫", "방탈출 게임", "Juego de escape", "Escape-Spiel", "Jeu d'évasion", "Квест-побег", "Gioco di fuga", "Jogo de fuga" },
			// Title
			new string[] { "Ghost House", "おばけ屋敷", "鬼屋", "鬼屋", "유령의 집", "La casa de los fantasmas", "Das Geisterhaus", "La maison hantée", "Дом с привидениями", "La casa dei fantasmi", "A casa assombrada" },
			// Answer
			new string[] { "Answer", "答え", "答案", "答案", "정답", "Respuesta", "Lösung", "Réponse", "Ответ", "Risposta", "Resposta" },
			// AdsError
			new string[] {
				"Could not load the ad.",
				"広告を読み込めませんでした。",
				"广告加载失败。",
				"廣告載入失敗。",
				"광고를 불러오지 못했습니다.",
				"No se pudo cargar el anuncio.",
				"Die Werbung konnte nicht geladen werden.",
				"Impossible de charger la publicité.",
				"Не удалось загрузить рекламу.",
				"Impossibile caricare la pubblicità.",
				"Não foi possível carregar o anúncio."
			},
			// TryAgain
			new string[] { "Please try again later.", "時間をおいてお試しください。", "请稍后再试。", "請稍後再試。", "잠시 후 다시 시도해 주세요.", "Inténtalo más tarde.", "Bitte versuche es später erneut.", "Veuillez réessayer plus tard.", "Попробуйте позже.", "Riprova più tardi.", "Tente novamente mais tarde." },
			// Music
			new string[] { "Music", "音楽", "音乐", "音樂", "음악", "Música", "Musik", "Musique", "Музыка", "Musica", "Música" },
			// Sound
			new string[] { "Sound", "効果音", "音效", "音效", "효과음", "Sonido", "Töne", "Sons", "Звуки", "Suoni", "Sons" },
			// AdsInternet
			new string[] {
				"An internet connection is needed to watch ads.",
				"広告の視聴にはインターネット接続が必要です。",
				"观看广告需要连接网络。",
				"觀看廣告需要連接網路。",
				"광고를 보려면 인터넷 연결이 필요합니다.",
				"Se necesita conexión a internet para ver anuncios.",
				"Zum Ansehen von Werbung ist eine Internetverbindung nötig.",
				"Une connexion Internet est nécessaire pour regarder les publicités.",
				"Для просмотра рекламы нужно подключение к интернету.",
				"Per guardare la pubblicità serve una connessione a Internet.",
				"É necessária uma conexão com a internet para assistir a anúncios."
			}
		};
	}
}
