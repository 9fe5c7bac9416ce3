/*
 * Plain data holders with no behaviour: a Paragraph groups word arrays, index counters, colours
 * and rectangles with lists of Lines, MissingWords and DummyWords, which each wrap strings behind
 * get/set properties.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace MyCV
{
    public class Paragraph
    {
        public int index;
        /// <summary>
        /// The constructor assigns nothing, so every array, list and string stays null and the
        /// index counters start at zero until callers set them.
        /// </summary>
        public Paragraph()
        {
        }
        public string[] missingWordsArray;
        public string[] dummyWordsArray;
        public string[] wordArray;
        public Lines[] linesArray;
        /// <summary>
        /// Nothing here keeps this list and linesArray in step; a caller filling one must fill the
        /// other if both are read.
        /// </summary>
        public List<Lines> lines { get; set; }
        public string jobTitle;
        public int missingWordsArrayIndex;
        public int dummyWordsArrayIndex;
        public int wordArrayIndex;
        public List<MissingWords> missingWords { get; set; }
        public List<DummyWords> dummyWords { get; set; }
        public Color[] wordColors;
        public Rectangle[] sectionPositionBoxes;
        /// <summary>
        /// The same holds for this list and underscorePositionsArray.
        /// </summary>
        public List<Rectangle> underscorePositions;
        public Rectangle[] underscorePositionsArray;
    }

    public class Lines
    {
        private string _originalLine;
        private string _line;
        private string _spareLine;
        public string originalLine
        {
            set { _originalLine = value; }
            get { return _originalLine; }
        }

        public string line
        {
            set { _line = value; }
            get { return _line; }
        }

        public string spareLine
        {
            set { _spareLine = value; }
            get { return _spareLine; }
        }
    }

    public class MissingWords
    {
        private string _missingword;
        public string missingword
        {
            set { _missingword = value; }
            get { return _missingword; }
        }
    }

    public class DummyWords
    {
        private string _dummyword;
        public string dummyword
        {
            set { _dummyword = value; }
            get { return _dummyword; }
        }
    }
}
