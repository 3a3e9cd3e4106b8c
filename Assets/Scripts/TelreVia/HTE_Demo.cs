/*
 * Drives a demo of the HTE component, adding it to the same object on Awake and starting one of
 * five sample strings chosen by state. Each OnGUI pass draws a state label, Restart/Prev/Next
 * buttons and two sliders, then pushes the slider values into HTE. Begin starts the current
 * state's string in one of two ways. One is the single Begin call with a callback that writes into
 * guiText. The other is the separate setters followed by Begin_Typing.
 */
using UnityEngine;

namespace TelreVia
{

public class HTE_Demo : MonoBehaviour
{
	public GUIText guiText;

	// Source string
	string[] strs =
	{
#region	//Demo Strings

		// String 1
		"첫번째 문자열\n" +
		"Next/Prev 버튼을 누르면 다른 문자열을 확인할 수 있습니다.\n" +
		"Delay: 타이핑 되는 간격\n" +
		"MoveChar: 한번에 타이핑 되는 글자 수",
		
		// String 2
		"두번째 문자열\n" +
		"개\n" +
		"행\n" +
		"문\n" +
		"자\n" +
		"포\n" +
		"함",
		
		// String 3
		"세번째 문자열\n" +
		"한자(漢字)로 이루어진 문어체(文語體) 문장의 통칭.\n" +
		"중국에서의 한문은 당시(唐詩)나 송사(宋詞) 혹은 원곡(元曲),\n" +
		"명청소설(明清小說) 등과 대비되어, 한(漢)나라의 문(文)이라는 뜻으로 쓰여왔다.\n" +
		"그러나 주변국들, 특히 우리나라나 일본은 이러한 구별을 하지 않고\n" +
		"한자어로 된 문장을 모두 한문이라 써왔던 것이다.\n" +
		"한편, 보다 범위를 국한시켜 한시(漢詩)에 대립되는 개념으로 한문이 쓰이기도 한다.\n" +
		"이때는 산문(散文)으로서 운문(韻文)과 상대적인 의미를 가지게 된다.\n" +
		"[네이버 지식백과] 한문 [漢文] (국어국문학자료사전, 1998, 한국사전연구사)",

		// String 4
		"네번째 문자열\n" +
		"12345678909876543210\n" +
		"　！＇，．／：；？＾＿｀｜￣、。·‥…¨〃―∥＼∼´～ˇ˘˝˚˙¸˛¡¿ː\n" +
		"＂（）［］｛｝‘’“”〔〕〈〉《》「」『』【】\n" +
		"＋－＜＝＞±×÷≠≤≥∞∴♂♀∠⊥⌒∂∇≡≒≪≫√∽∝∵∫∬∈∋⊆⊇⊂⊃∪∩∧∨￢⇒⇔∀∃∮∑∏\n" +
		"＄％￦Ｆ′″℃Å￠￡￥¤℉‰€㎕㎖㎗ℓ㎘㏄㎣㎤㎥㎦㎙㎚㎛㎜㎝㎞㎟㎠㎡㎢㏊㎍㎎㎏㏏㎈㎉㏈\n" +
		"㎧㎨㎰㎱㎲㎳㎴㎵㎶㎷㎸㎹㎀㎁㎂㎃㎄㎺㎻㎼㎽㎾㎿㎐㎑㎒㎓㎔Ω㏀㏁\n" +
		"㎊㎋㎌㏖㏅㎭㎮㎯㏛㎩㎪㎫㎬㏝㏐㏓㏃㏉㏜㏆\n" +
		"＃＆＊＠§※☆★○●◎◇◆□■△▲▽▼\n" +
		"→←↑↓↔〓◁◀▷▶♤♠♡♥♧♣⊙◈▣◐◑▒▤▥▨▧▦▩♨☏☎☜☞\n" +
		"¶†‡↕↗↙↖↘♭♩♪♬㉿㈜№㏇™㏂㏘℡®ªº\n" +
		"─│┌┐┘└├┬┤┴┼━┃┏┓┛┗┣┳┫┻╋┠┯┨┷┿┝┰┥┸╂┒┑┚┙┖┕┎┍┞┟┡┢┦┧┩┪┭┮┱┲┵┶┹┺┽┾╀╁╃╄╅╆╇╈╉╊\n",

		// String 5
		"다섯번째 문자열\n" +
		"Oh, say can you see, by the dawn’s early light,\n" +
		"What so proudly we hailed at the twilight’s last gleaming?\n" +
		"Whose broad stripes and bright stars, through the perilous fight,\n" +
		"O’er the ramparts we watched, were so gallantly streaming?\n" +
		"And the rockets’red glare, the bombs bursting in air,\n" +
		"Gave proof through the night that our flag was still there.\n" +
		"Oh say, does that star spangled banner yet wave\n" +
		"O’er the land of the free and the home of the brave?\n" +
		"[네이버 지식백과] 미국의 국가 (미국 개황, 2009.6, 외교부)\n"
#endregion
	};

	// Used in demo
	private static int STATE_COUNT = 5;

	HTE hte;
	public void Awake()
	{
		// Begin needs hte, so the component is created before Begin runs. Field initializers have
		// already set state to 1, so the first string started is strs[0].
		hte = gameObject.AddComponent<HTE>();

		guiText = gameObject.GetComponent<GUIText>();
		Begin();
	}
	// This proc is callback function for Typing
	public void CallbackFunc(string target)
	{
		guiText.text = target;  // I'll use guiText Component
	}
	public void OnGUI()
	{
		GUILayout.Space(10f);
		GUILayout.Label(string.Format("    {0} / {1}", state, STATE_COUNT), GUILayout.Width(100f));
		if (GUILayout.Button("Restart")) Begin();

		if (GUILayout.Button("Prev")) OnPrevBtn();
		if (GUILayout.Button("Next")) OnNextBtn();
		
		GUILayout.Label("Delay : " + delay.ToString("F2"));
		// Slider range is 0.01 to 2, and the value is pushed to HTE on every GUI event, not only
		// when it changes.
		delay = GUILayout.HorizontalSlider(delay, 0.01f, 2f);

		hte.Set_Delay(delay);
	
		GUILayout.Label("MoveChar : " + moveChar.ToString());
		// The cast truncates, so a slider value of 3.7 gives 3, and 10 is reached only at the
		// slider's right end.
		moveChar = (int)GUILayout.HorizontalSlider(moveChar, 1, 10f, GUILayout.Width(100f));

		hte.Set_MoveChar(moveChar);
	}

	private int state = 1;
	private float delay = 0.05f;
	private int moveChar = 1;
	void Begin()
	{
		switch (state)
		{
			// Normal using : No.1
			case 1:
				hte.Begin(CallbackFunc, strs[0], delay, moveChar);
				break;

			// Normal using : No.2
			case 2:
				hte.Begin(CallbackFunc, strs[1], delay, moveChar);
				break;

			// Manual - divided function using
			case 3:
				// Cases 3 and 5 set string, delay and move count separately and, unlike the other
				// cases, pass no callback to HTE.
				hte.Set_String(strs[2]);
				hte.Set_Delay(delay);
				hte.Set_MoveChar(moveChar);
				hte.Begin_Typing();
				break;

			// Default character include
			case 4:
				hte.Begin(CallbackFunc, strs[3], delay, moveChar);
				break;

			// English text include
			case 5:
				hte.Set_String(strs[4]);
				hte.Set_Delay(delay);
				hte.Set_MoveChar(moveChar);
				hte.Begin_Typing();
				break;
		}
	}


	// Input button events for state change and Restart
	void OnPrevBtn()
	{
		// Wraps around: Prev from 1 goes to STATE_COUNT (5) and Next from 5 goes back to 1, then
		// the new state's string is started.
		if (--state < 1) state = STATE_COUNT;

		Begin();
	}
	void OnNextBtn()
	{
		if (++state > STATE_COUNT) state = 1;

		Begin();		
	}
}

}		// End of namespace
