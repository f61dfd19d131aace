/*
 * Holds one quiz question with its right answer and, for choice questions, a list of wrong
 * answers, all readable only through getters.
 */
using System;
using System.Collections.Generic;

namespace PSE
{
    [Serializable]
    public class Frage
    {
        public enum Fragentypen
        {
            Eingabe,
            Auswahl
        }
        private string stFrage = "";
        private string stRichtig = "";
        private List<string> stFalsch;
        private Fragentypen Type;

        /// <summary>
        /// Leaves Type at Eingabe, the enum's first value, with empty question and answer and a
        /// null wrong-answer list.
        /// </summary>
        public Frage()
        {
        }

        public Frage(string sFrage, string sRichtig)
        {
            Type = Fragentypen.Eingabe;
            stFrage = sFrage;
            stRichtig = sRichtig;
        }

        public Frage(string sFrage, string sRichtig, List<string> asFalsch)
        {
            Type = Fragentypen.Auswahl;
            stFrage = sFrage;
            stRichtig = sRichtig;
            stFalsch = asFalsch;
        }

        public Fragentypen GetFragenType()
        {
            return Type;
        }
        public string GetFrage()
        {
            return stFrage;
        }
        public string GetRichtig()
        {
            return stRichtig;
        }
        /// <summary>
        /// Returns the list instance passed to the constructor, or null for Eingabe questions.
        /// </summary>
        public List<string> GetFalsch()
        {
            return stFalsch;
        }
    }
}
