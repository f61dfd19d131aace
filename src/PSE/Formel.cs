/*
 * Converts formula text between a typed markup and Unicode. Encode turns digits inside <...> into
 * subscripts and digits or signs inside {...} into superscripts. Decode rebuilds that markup from
 * the Unicode form by tracking which mode is open and emitting markers at each change. Ladung
 * reads the charge from the superscript part, and Element keeps only the text before the first
 * superscript character. The private helpers share Decode's output string and two mode flags by
 * ref, so each must run before the character it announces is appended.
 */
using System;
using System.Linq;

namespace PSE
{
    class Formel
    {
        /// <summary>
        /// Scans left to right with two flags, and at most one of them is ever set, because a
        /// marker opens a mode only while none is open. Marker characters are not copied to the
        /// output, even unmatched ones such as a lone '&gt;'. Example: "SO&lt;4&gt;{2-}" gives
        /// "SO₄²⁻"; "H&lt;2&gt;O" gives "H₂O".
        /// </summary>
        public static string Encode(string sFormel)
        {
            string sFormel_Temp= "";
            bool bTiefgestellt = false;
            bool bHochgestellt = false;
            for (int i = 0; i < sFormel.Length; i++)
            {
                switch (sFormel[i])
                {
                    case '<':
                        // An opener inside an open mode is swallowed: '<' inside {...} leaves
                        // superscript on and subscript off.
                        if (!bHochgestellt && !bTiefgestellt) bTiefgestellt = true;
                        break;
                    case '>':
                        if (bTiefgestellt) bTiefgestellt = false;
                        break;
                    case '{':
                        if (!bHochgestellt && !bTiefgestellt) bHochgestellt = true;
                        break;
                    case '}':
                        if (bHochgestellt) bHochgestellt = false;
                        break;
                    case '0':
                        if (bHochgestellt) { sFormel_Temp += "⁰";  }
                        else if (bTiefgestellt) { sFormel_Temp += "₀";  }
                        else { sFormel_Temp += "0";  }
                        break;
                    case '1':
                        if (bHochgestellt) { sFormel_Temp += "¹"; }
                        else if (bTiefgestellt) { sFormel_Temp += "₁";  }
                        else { sFormel_Temp += "1"; }
                        break;
                    case '2':
                        if (bHochgestellt) { sFormel_Temp += "²"; }
                        else if (bTiefgestellt) { sFormel_Temp += "₂"; }
                        else { sFormel_Temp += "2"; }
                        break;
                    case '3':
                        if (bHochgestellt) { sFormel_Temp += "³"; }
                        else if (bTiefgestellt) { sFormel_Temp += "₃"; }
                        else { sFormel_Temp += "3"; }
                        break;
                    case '4':
                        if (bHochgestellt) { sFormel_Temp += "⁴"; }
                        else if (bTiefgestellt) { sFormel_Temp += "₄"; }
                        else { sFormel_Temp += "4";  }
                        break;
                    case '5':
                        if (bHochgestellt) {  sFormel_Temp += "⁵"; }
                        else if (bTiefgestellt) {  sFormel_Temp += "₅";  }
                        else{ sFormel_Temp += "5"; }
                        break;
                    case '6':
                        if (bHochgestellt) {  sFormel_Temp += "⁶"; }
                        else if (bTiefgestellt) { sFormel_Temp += "₆";  }
                        else { sFormel_Temp += "6";  }
                        break;
                    case '7':
                        if (bHochgestellt) { sFormel_Temp += "⁷";  }
                        else if (bTiefgestellt) { sFormel_Temp += "₇";  }
                        else { sFormel_Temp += "7"; }
                        break;
                    case '8':
                        if (bHochgestellt) { sFormel_Temp += "⁸";  }
                        else if (bTiefgestellt) { sFormel_Temp += "₈"; }
                        else { sFormel_Temp += "8"; }
                        break;
                    case '9':
                        if (bHochgestellt) { sFormel_Temp += "⁹";  }
                        else if (bTiefgestellt) { sFormel_Temp += "₉"; }
                        else { sFormel_Temp += "9"; }
                        break;
                    // Signs have only a superscript form; inside <...> or outside any mode a '+'
                    // or '-' is copied unchanged.
                    case '+':
                        if (bHochgestellt) { sFormel_Temp += "⁺"; }
                        else { sFormel_Temp += "+"; }
                        break;
                    case '-':
                        if (bHochgestellt) { sFormel_Temp += "⁻"; }
                        else { sFormel_Temp += "-";  }
                        break;
                    // Letters and other characters pass through in every mode and do not end it,
                    // so "{2Fe}" gives "²Fe".
                    default:
                        sFormel_Temp += sFormel[i].ToString();
                        break;
                }

            }
            return sFormel_Temp;
        }

        /// <summary>
        /// Reverses Encode for the characters it produces. Each superscript or subscript character
        /// first makes sure its mode is open, closing the other one, and each other character
        /// closes any open mode before being copied. Example: "SO₄²⁻" copies S and O, '₄' emits
        /// "&lt;4", '²' emits "&gt;{2", '⁻' emits "-", and the end adds "}", giving
        /// "SO&lt;4&gt;{2-}".
        /// </summary>
        public static string Decode(string sFormel)
        {
            string sFormel_Temp = "";
            bool bTiefgestellt = false;
            bool bHochgestellt = false;
            for (int i = 0; i < sFormel.Length; i++)
            {
                switch (sFormel[i])
                {
                    case '⁰':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "0";
                        break;
                    case '¹':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "1";
                        break;
                    case '²':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "2";
                        break;
                    case '³':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "3";
                        break;
                    case '⁴':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "4";
                        break;
                    case '⁵':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "5";
                        break;
                    case '⁶':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "6";
                        break;
                    case '⁷':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "7";
                        break;
                    case '⁸':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "8";
                        break;
                    case '⁹':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "9";
                        break;
                    case '⁺':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "+";
                        break;
                    case '⁻':
                        Test_hochgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "-";
                        break;
                    // No subscript sign characters are listed, so those fall to the default branch
                    // and are copied as they are.
                    case '₀':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "0";
                        break;
                    case '₁':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "1";
                        break;
                    case '₂':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "2";
                        break;
                    case '₃':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "3";
                        break;
                    case '₄':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "4";
                        break;
                    case '₅':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "5";
                        break;
                    case '₆':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "6";
                        break;
                    case '₇':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "7";
                        break;
                    case '₈':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "8";
                        break;
                    case '₉':
                        Test_tiefgestellt(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt); 
                        sFormel_Temp += "9";
                        break;
                    default:
                        // Must run before the append so the closing marker comes before the plain
                        // character.
                        SetToNormal(ref sFormel_Temp, ref bHochgestellt, ref bTiefgestellt);
                        sFormel_Temp += sFormel[i].ToString();
                        break;
                }

            }
            // A formula ending in a raised or lowered run leaves its mode open here. Each helper
            // clears the other flag, so at most one closer is added.
            if (bHochgestellt)
            {
                sFormel_Temp += "}";
            }
            if (bTiefgestellt)
            {
                sFormel_Temp += ">";
            }
            return sFormel_Temp;
        }
        /// <summary>
        /// Returns the charge as a signed integer, read from superscript digits and the first
        /// superscript sign. Digits are gathered until a sign, or a non-superscript character after
        /// them, ends the run; later superscripts are ignored. Examples: "Fe³⁺" gives 3, "SO₄²⁻"
        /// gives -2, "Na⁺" gives 1 because no digits default to "1", and "H₂O" gives 0.
        /// </summary>
        public static int Ladung(string sFormel)
        {
            string sFormel_Temp = "";
            bool bHochgestellt = false;
            // Set once the first superscript run is over; from then on no digit or sign is taken.
            bool bHG_done=false;
            bool bPlus = false;
            bool bMinus = false;

            for (int i = 0; i < sFormel.Length; i++)
            {
                switch (sFormel[i])
                {
                    case '⁰':
                        if (!bHG_done)
                        { sFormel_Temp += "0"; bHochgestellt = true; }
                        break;
                    case '¹':
                        if (!bHG_done)
                        { sFormel_Temp += "1"; bHochgestellt = true; }
                        break;
                    case '²':
                        if (!bHG_done)
                        { sFormel_Temp += "2"; bHochgestellt = true; }
                        break;
                    case '³':
                        if (!bHG_done)
                        { sFormel_Temp += "3"; bHochgestellt = true; }
                        break;
                    case '⁴':
                        if (!bHG_done)
                        { sFormel_Temp += "4"; bHochgestellt = true; }
                        break;
                    case '⁵':
                        if (!bHG_done)
                        { sFormel_Temp += "5"; bHochgestellt = true; }
                        break;
                    case '⁶':
                        if (!bHG_done)
                        { sFormel_Temp += "6"; bHochgestellt = true; }
                        break;
                    case '⁷':
                        if (!bHG_done)
                        { sFormel_Temp += "7"; bHochgestellt = true; }
                        break;
                    case '⁸':
                        if (!bHG_done)
                        { sFormel_Temp += "8"; bHochgestellt = true; }
                        break;
                    case '⁹':
                        if (!bHG_done)
                        { sFormel_Temp += "9"; bHochgestellt = true; }
                        break;
                    case '⁺':
                        if (!bHG_done)
                        { bPlus = true; bHG_done = true; }
                        break;
                    case '⁻':
                        if (!bHG_done)
                        { bMinus = true; bHG_done = true; }
                        break;
                    default:
                        // Characters before the first superscript digit do not end the run, so the
                        // '₄' in "SO₄²⁻" has no effect.
                        if(bHochgestellt)
                        bHG_done = true;
                        break;

                }

            }
            // A bare sign means a magnitude of one.
            if (sFormel_Temp == "") sFormel_Temp = "1";
            // This checks the whole string, not just the first run. A sign that appears only after
            // the run ended, as in "X²Y⁺" where 'Y' ends it, leaves both flags false, so the last
            // branch returns 0. A digit run too long for an int makes Convert.ToInt32 throw.
            if (!sFormel.Contains("⁺") && !sFormel.Contains("⁻")) return 0;
            else if (bPlus) return Convert.ToInt32(sFormel_Temp);
            else if (bMinus) return -Convert.ToInt32(sFormel_Temp);
            else return 0;
        }

        /// <summary>
        /// Returns the text before the first superscript digit or sign. Subscripts count as
        /// ordinary characters, so "SO₄²⁻" gives "SO₄". A string without superscripts comes back
        /// unchanged, and an empty string gives an empty string.
        /// </summary>
        public static string Element(string sFormel)
        {
            string sFormel_Temp = "";
            bool bContinue = false;
            for(int i = 0; i < sFormel.Length; i++)
            {
                // Once bContinue is set it is never cleared, so plain text after the charge is
                // dropped as well: "A²B" gives "A".
                if (sFormel[i] != '⁰' && sFormel[i] != '¹' && sFormel[i] != '²' && sFormel[i] != '³' && sFormel[i] != '⁴'
                    && sFormel[i] != '⁵' && sFormel[i] != '⁶' && sFormel[i] != '⁷' && sFormel[i] != '⁸' && sFormel[i] != '⁹'
                    && sFormel[i] != '⁺' && sFormel[i] != '⁻')
                { if(!bContinue) sFormel_Temp += sFormel[i].ToString(); }
                else { bContinue = true; }
            }
            return sFormel_Temp;
        }

        /// <summary>
        /// Prepares Decode's output for a superscript character. It closes an open subscript with
        /// '&gt;' and then opens superscript with '{' unless it is already open, so a run of
        /// superscripts gets a single opener. The flags are passed by ref because Decode keeps the
        /// mode across loop iterations.
        /// </summary>
        private static void Test_hochgestellt(ref string hilf, ref bool hochgestellt, ref bool tiefgestellt)
        {
            if (tiefgestellt)
            {
                tiefgestellt = false;
                hilf = hilf + ">";
            }
            if (!hochgestellt)
            {
                hochgestellt = true;
                hilf = hilf + "{";
            }
        }
        /// <summary>
        /// Mirror of Test_hochgestellt for subscripts: it closes superscript with '}' first, then
        /// opens '&lt;' if subscript is not already open.
        /// </summary>
        private static void Test_tiefgestellt(ref string hilf, ref bool hochgestellt, ref bool tiefgestellt)
        {
            if (hochgestellt)
            {
                hochgestellt = false;
                hilf = hilf + "}";
            }
            if (!tiefgestellt)
            {
                tiefgestellt = true;
                hilf = hilf + "<";
            }

        }
        /// <summary>
        /// Closes whichever mode is open before a plain character. Because the helpers keep at most
        /// one flag set, at most one marker is added.
        /// </summary>
        private static void SetToNormal(ref string hilf, ref bool hochgestellt, ref bool tiefgestellt)
        {
            if (hochgestellt)
            {
                hochgestellt = false;
                hilf = hilf + "}";
            }
            if (tiefgestellt)
            {
                tiefgestellt = false;
                hilf = hilf + ">";
            }
        }
    }
}
