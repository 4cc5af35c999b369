using UnityEngine;

/// <summary>
/// Родительский замок
/// </summary>
public class ParentalGate : MonoBehaviour
{
	[Tooltip("определяет количество вводимых пользователем цифр (размер кода)")]
	public	int			digitCount = 2;
	/// <summary>
	/// Эти цифры отображаем текстом
	/// </summary>
	[Tooltip("Эти цифры отображаем текстом")]
	public UnityEngine.UI.Text			digitsToEnter;
	/// <summary>
	/// Сюда выводим цифрами введенный результат
	/// </summary>
	[Tooltip("Сюда выводим цифрами введенный результат")]
	public UnityEngine.UI.Text			digitsEntered;
	public AudioClip		errorSound;
	public ParticleSystem	particleSystem;
	/// <summary>
	/// Посылаем сюда сообщения: ParentalGateAccept
	/// </summary>
	[Tooltip("Посылаем сюда сообщения: ParentalGateAccept")]
	public GameObject		messageReceiver;
	
	// генерируемый код - определяемые пользователем цифры
	protected string[]	digits;

	
	/// <summary>
	/// Builds a new code of digitCount distinct digits each time the component starts.
	/// </summary>
	void Start () {
		digits		       = new string[digitCount];
		digitsEntered.text = string.Empty;

		GenerateRandomDigits();

		digitsToEnter.text = GetDigitsNames();
	}
	
	// очищаем текущий сгенерированный код
	private void ClearDigits() {
		// "*" never matches a digit, so values from an earlier code cannot block a digit as a
		// duplicate.
		for (int i = 0; i < digits.Length; ++i)
			digits[i] = "*";
	}

	// существует ли цифра d уже в коде? (digits)
	private bool isUniqueDigit(int d) {
		bool unique = true;
		foreach (string s in digits) {
			unique = d.ToString() != s;
			if (!unique)
				break;
		}
		return unique;
	}

	// новая, уникальная цифра
	private int GetUniqueRandomInt() {
		int res;
		// Retries until it draws a digit not yet in the code, so more than ten slots would never
		// finish.
		do {
			res = Random.Range(0, 10);
		} while (!isUniqueDigit(res));
		return res;
	}

	// сгенерировать новый случайный код
	private void GenerateRandomDigits() {
		ClearDigits();
		for (int i = 0; i < digits.Length; ++i)
			digits[i] = GetUniqueRandomInt().ToString();
	}

	// собираем воедино и возвращаем string-представление цифр из кода
	private string GetDigitsString() {
		// Example: digits {"3", "7"} give "37", the text the typed input must equal.
		return string.Join(string.Empty, digits);
	}

	// получить название цифры по её индексу в коде
	private string GetDigitName(int idx) {
		string name;
		switch (digits[idx]) {
			case "0": name = "zero";	break;
			case "1": name = "one";		break;
			case "2": name = "two";		break;
			case "3": name = "three";	break;
			case "4": name = "four";	break;
			case "5": name = "five";	break;
			case "6": name = "six";		break;
			case "7": name = "seven";	break;
			case "8": name = "eight";	break;
			case "9": name = "nine";	break;
			default:  name = "???";		break;
		}
			return MyLang.Get(name);
	}

	// собираем воедино и возвращаем string-представление наименований цифр из кода
	private string GetDigitsNames() {
		// Reads slot 0 unconditionally, so a digitCount of zero throws here. Example: {"3", "7"}
		// shows the localized "three, seven".
		string res = GetDigitName(0);
		for (int i = 1; i < digits.Length; ++i)
			res += ", " + GetDigitName(i);
		return res;
	}
	
	
	void Update () {
	}

	/// <summary>
	/// Добавить введенную цифру, проверка результата.
	/// </summary>
	/// <param name="digit">Цифра</param>
	public void OnDigitEntered(string digit) {
		// добавляем текущую цифру в строку текста
		digitsEntered.text += digit;
		
		// пора проверять
		if (digitsEntered.text.Length == digits.Length) {
			// Checked only when the input length reaches the code length. Invoke calls by name, so
			// Success and Error must keep those names.
			if (digitsEntered.text == GetDigitsString())
				Invoke("Success", 0.5f);
			else
				Invoke("Error", 0.5f);
		}
	}

	/// <summary>
	/// Введенный код - неверен, очищаем ввод
	/// </summary>
	private void Error() {
		digitsEntered.text = string.Empty;
		if (particleSystem) particleSystem.Play();
		MyUtils.PlayClip(errorSound, false);
	}

	/// <summary>
	/// Код введен верно, можно посылать соответствующие сообщения
	/// </summary>
	private void Success() {
		// Needs a MyPopup on the same object.
		GetComponent<MyPopup>().Close();
		
		if (messageReceiver)
			messageReceiver.SendMessageUpwards("ParentalGateAccept");
	}

	/// <summary>
	/// В окне запроса родительской аутентификации нажали Cancel: можно послать соответствующие сообщения
	/// </summary>
	public void Cancel() {
		if (messageReceiver)
			messageReceiver.SendMessageUpwards("ParentalGateCancel");
	}
}
