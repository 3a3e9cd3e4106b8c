// Stand-in for the TelreVia Hangul typing effect: types a string out step by step, each Hangul
// syllable built up in the stages Split_Unicode gives, reporting each partial text to a callback.
using System;
using System.Collections;
using System.Collections.Generic;
using Split_Unicode;
using UnityEngine;

namespace TelreVia
{
    public class HTE : MonoBehaviour
    {
        Action<string> callback;
        string str;
        float delay;
        int moveChar;

        public void Begin(Action<string> callback, string str, float delay, int moveChar)
        {
            this.callback = callback;
            Set_String(str);
            Set_Delay(delay);
            Set_MoveChar(moveChar);
            Begin_Typing();
        }

        public void Set_String(string str)
        {
            this.str = str;
        }

        public void Set_Delay(float delay)
        {
            this.delay = delay;
        }

        public void Set_MoveChar(int moveChar)
        {
            this.moveChar = moveChar;
        }

        public void Begin_Typing()
        {
            StopAllCoroutines();
            StartCoroutine(Typing());
        }

        // Each round takes the next moveChar characters and builds them up together, one stage a
        // step: "간" shows as "ㄱ", "가", "간".
        IEnumerator Typing()
        {
            List<CHARACTER> chars = UTF8.Split_String(str);
            string typed = "";
            for (int i = 0; i < chars.Count; )
            {
                int end = Math.Min(i + moveChar, chars.Count), stages = 0;
                for (int j = i; j < end; j++)
                {
                    stages = Math.Max(stages, chars[j].letter.Length);
                }
                string part = "";
                for (int s = 0; s < stages; s++)
                {
                    part = "";
                    for (int j = i; j < end; j++)
                    {
                        char[] letter = chars[j].letter;
                        part += letter[Math.Min(s, letter.Length - 1)];
                    }
                    callback(typed + part);
                    yield return new WaitForSeconds(delay);
                }
                typed += part;
                i = end;
            }
        }
    }
}
