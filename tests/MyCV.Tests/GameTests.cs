/*
 * Each test starts its own real game through GameDriver.Play, clicks it at screen positions, and
 * checks Game1's private fields, which it reads by name through reflection. Get on a
 * reference-type field returns the game's own object: a Paragraph or a bool array. The tests
 * therefore watch these objects change after later clicks, and they write into cvsCompleted to
 * mark CVs done without playing them. Indexes into cvsCompleted follow CvLists, so 0 is Easy 1 and
 * 8 is Hard 3, as the completion asserts below show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace MyCV.Tests
{
    /// <summary>
    /// Each test starts the real game and plays it with clicks, as a player does.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// The Game1 list fields for the nine CVs, in cvsCompleted order: Easy 1-3, then
        /// Intermediate 1-3, then Hard 1-3. The rule test below relies on this order to tell the
        /// difficulty from the index.
        /// </summary>
        static readonly string[] CvLists =
        {
            "easy1Paragraphs", "easy2Paragraphs", "easy3Paragraphs",
            "intermediate1Paragraphs", "intermediate2Paragraphs", "intermediate3Paragraphs",
            "hard1Paragraphs", "hard2Paragraphs", "hard3Paragraphs",
        };

        /// <summary>
        /// The game has to reach its first frames with the menu up and every CV list already
        /// filled.
        /// </summary>
        [Fact]
        public void StartsOnTheMenuWithAllNineCvFilesLoaded()
        {
            GameDriver.Play(game =>
            {
                Assert.True(game.Get<bool>("inMenu"));
                foreach (string list in CvLists)
                {
                    // A missing field fails in GameDriver.Field, and an empty list fails here.
                    Assert.NotEmpty(game.Get<List<Paragraph>>(list));
                }
            });
        }

        [Fact]
        public void InstructionsOpenFromTheMenuAndHomeGoesBack()
        {
            GameDriver.Play(game =>
            {
                game.Click(GameDriver.InstructionsButton);
                Assert.True(game.Get<bool>("inInstructions"));
                Assert.False(game.Get<bool>("inMenu"));

                // PageHome is the shared Home button of the Instructions, About and Credits pages,
                // not the in-game GameHome.
                game.Click(GameDriver.PageHome);
                Assert.False(game.Get<bool>("inInstructions"));
                Assert.True(game.Get<bool>("inMenu"));
            });
        }

        [Fact]
        public void AboutTurnsItsPagesAndOpensAgainOnPageOne()
        {
            GameDriver.Play(game =>
            {
                game.Click(GameDriver.AboutButton);
                Assert.True(game.Get<bool>("inAbout"));
                Assert.Equal(0, game.Get<int>("aboutPage"));

                // The one arrow toggles between two pages: 0 to 1, then back to 0.
                game.Click(GameDriver.AboutArrow);
                Assert.Equal(1, game.Get<int>("aboutPage"));
                game.Click(GameDriver.AboutArrow);
                Assert.Equal(0, game.Get<int>("aboutPage"));

                // The test leaves About while on page 1, so the later check of page 0 shows that
                // reopening resets aboutPage.
                game.Click(GameDriver.AboutArrow);
                game.Click(GameDriver.PageHome);
                Assert.True(game.Get<bool>("inMenu"));
                Assert.False(game.Get<bool>("inAbout"));

                game.Click(GameDriver.AboutButton);
                Assert.True(game.Get<bool>("inAbout"));
                Assert.Equal(0, game.Get<int>("aboutPage"));
            });
        }

        [Fact]
        public void CreditsOpenFromTheMenuAndHomeGoesBack()
        {
            GameDriver.Play(game =>
            {
                game.Click(GameDriver.CreditsButton);
                Assert.True(game.Get<bool>("inCredits"));

                game.Click(GameDriver.PageHome);
                Assert.False(game.Get<bool>("inCredits"));
                Assert.True(game.Get<bool>("inMenu"));
            });
        }

        [Fact]
        public void ADifficultyOpensItsCvScreenUnlessItsThirdCvIsDone()
        {
            GameDriver.Play(game =>
            {
                // Index 2 is Easy's third CV and index 3 is Intermediate's first.
                bool[] cvsCompleted = game.Get<bool[]>("cvsCompleted");
                cvsCompleted[2] = true;
                cvsCompleted[3] = true;
                game.Click(GameDriver.StartButton);
                Assert.False(game.Get<bool>("inMenu"));

                game.Click(GameDriver.Difficulties[0]);
                // Easy is refused, because its third CV is marked done.
                Assert.False(game.Get<bool>("easySelected"));

                // The upper part of the Intermediate button lies over the second CV's box.
                game.Click(500, 360);
                // Intermediate opens, because only its first CV is done. inGame stays false, so
                // the click at (500, 360) is not also taken as a click on the second CV. That CV
                // is unlocked, because its first CV is marked done.
                Assert.True(game.Get<bool>("intermediateSelected"));
                Assert.False(game.Get<bool>("inGame"));
            });
        }

        [Fact]
        public void TheSecondCvWaitsForTheFirstAndADoneFirstCvIsRefused()
        {
            GameDriver.Play(game =>
            {
                game.Click(GameDriver.StartButton);
                game.Click(GameDriver.Difficulties[0]);
                // The second CV is locked while the first is not done.
                game.Click(GameDriver.Cvs[1]);
                Assert.False(game.Get<bool>("inGame"));

                game.Click(GameDriver.Cvs[0]);
                Assert.True(game.Get<bool>("inGame"));
                Assert.True(game.Get<bool>("easyMode1Selected"));

                game.Click(GameDriver.GameHome);
                // Writing to the returned array marks Easy 1 done inside the running game.
                game.Get<bool[]>("cvsCompleted")[0] = true;
                game.Click(GameDriver.StartButton);
                game.Click(GameDriver.Difficulties[0]);
                game.Click(GameDriver.Cvs[0]);
                // A finished CV can't be opened again, while the next one now can.
                Assert.False(game.Get<bool>("inGame"));

                game.Click(GameDriver.Cvs[1]);
                Assert.True(game.Get<bool>("easyMode2Selected"));
            });
        }

        [Fact]
        public void AWordTurnsBlueWhenSelectedAndBlackWhenClickedAgain()
        {
            GameDriver.Play(game =>
            {
                game.OpenCv(0, 0);
                Paragraph section = game.Section;

                // Box 0 of the answer row holds wordArray[0], the word whose selection is checked
                // below.
                game.Click(section.sectionPositionBoxes[0]);
                Assert.True(game.Get<bool>("wordSelected"));
                Assert.Equal(Color.Blue, section.wordColors[0]);
                Assert.Equal(section.wordArray[0], game.Get<string>("wordChosen"));

                game.Click(section.sectionPositionBoxes[0]);
                Assert.False(game.Get<bool>("wordSelected"));
                Assert.Equal(Color.Black, section.wordColors[0]);
            });
        }

        [Fact]
        public void APlacedWordFillsItsBlankAndClickingTheBlankGivesItBack()
        {
            GameDriver.Play(game =>
            {
                game.OpenCv(0, 0);
                Paragraph section = game.Section;
                string word = GameDriver.RightWord(section, 0);
                // The word's slot in wordArray also indexes sectionPositionBoxes and wordColors.
                int slot = Array.IndexOf(section.wordArray, word);

                game.Place(word, 0);
                Assert.Equal(section.linesArray[0].originalLine, section.linesArray[0].line);
                // A placed word leaves the answer row: its box becomes Rectangle.Empty and its
                // colour Transparent.
                Assert.Equal(Rectangle.Empty, section.sectionPositionBoxes[slot]);
                Assert.Equal(Color.Transparent, section.wordColors[slot]);

                string other = GameDriver.RightWord(section, 1);
                int otherSlot = Array.IndexOf(section.wordArray, other);
                // The blank is already filled, so the second word stays in the row and stays
                // selected (blue) without replacing the first.
                game.Place(other, 0);
                Assert.Equal(section.linesArray[0].originalLine, section.linesArray[0].line);
                Assert.NotEqual(Rectangle.Empty, section.sectionPositionBoxes[otherSlot]);
                Assert.Equal(Color.Blue, section.wordColors[otherSlot]);
                // Deselects the other word so that the next click on blank 0 takes the word out
                // and doesn't try to place one.
                game.Click(section.sectionPositionBoxes[otherSlot]);

                // Clicking a filled blank empties it and puts the word back in its box, drawn
                // black.
                game.Click(section.underscorePositions[0]);
                Assert.Contains("_____", section.linesArray[0].line);
                Assert.NotEqual(Rectangle.Empty, section.sectionPositionBoxes[slot]);
                Assert.Equal(Color.Black, section.wordColors[slot]);
            });
        }

        [Fact]
        public void TheRightArrowChecksTheSection()
        {
            GameDriver.Play(game =>
            {
                game.OpenCv(0, 0);
                Paragraph section = game.Section;

                // With blanks left, the arrow only sets sectionIncomplete.
                game.Click(GameDriver.RightArrow);
                Assert.True(game.Get<bool>("sectionIncomplete"));

                // A dummy word in blank 0 and the right words elsewhere fill the section, but with
                // one wrong word.
                game.Place(section.dummyWordsArray[0], 0);
                for (int i = 1; i < section.linesArray.Length; i++)
                {
                    game.Place(GameDriver.RightWord(section, i), i);
                }
                game.Click(GameDriver.RightArrow);
                Assert.False(game.Get<bool>("sectionIncomplete"));
                Assert.True(game.Get<bool>("wordsIncorrect"));
                // A wrong word keeps the player on section 0.
                Assert.Equal(0, game.Get<int>("itemIndex"));

                // Takes the dummy back out of blank 0 before the right word goes in.
                game.Click(section.underscorePositions[0]);
                game.Place(GameDriver.RightWord(section, 0), 0);
                game.Click(GameDriver.RightArrow);
                Assert.Equal(1, game.Get<int>("itemIndex"));
                Assert.False(game.Get<bool>("wordsIncorrect"));
            });
        }

        [Fact]
        public void TheLeftArrowGoesBackToThePreviousSectionAndStopsAtTheFirst()
        {
            GameDriver.Play(game =>
            {
                game.OpenCv(0, 0);
                Paragraph first = game.Section;
                game.FillSection();
                game.Click(GameDriver.RightArrow);
                Assert.Equal(1, game.Get<int>("itemIndex"));
                Paragraph second = game.Section;
                string word = GameDriver.RightWord(second, 0);
                // Leaves one word placed in section 1 so that its survival can be checked after
                // going back and forward.
                game.Place(word, 0);

                game.Click(GameDriver.LeftArrow);
                Assert.Equal(0, game.Get<int>("itemIndex"));
                // The blank is found filled (the click empties it), so going back keeps section 0
                // as it was passed.
                game.Click(first.underscorePositions[0]);
                Assert.Contains("_____", first.linesArray[0].line);
                game.Place(GameDriver.RightWord(first, 0), 0);
                game.Click(GameDriver.RightArrow);
                Assert.Equal(1, game.Get<int>("itemIndex"));
                // The word placed before leaving section 1 is still in its blank, and freeing it
                // gives its box back.
                game.Click(second.underscorePositions[0]);
                Assert.Contains("_____", second.linesArray[0].line);
                Assert.NotEqual(Rectangle.Empty, second.sectionPositionBoxes[Array.IndexOf(second.wordArray, word)]);

                game.Click(GameDriver.LeftArrow);
                Assert.Equal(0, game.Get<int>("itemIndex"));
                // At section 0 the left arrow does nothing.
                game.Click(GameDriver.LeftArrow);
                Assert.Equal(0, game.Get<int>("itemIndex"));
            });
        }

        [Fact]
        public void HelpShowsTheInstructionsUntilItsLeftArrowClosesThem()
        {
            GameDriver.Play(game =>
            {
                game.OpenCv(0, 0);
                game.FillSection();
                game.Click(GameDriver.RightArrow);
                Paragraph section = game.Section;
                // Rectangle is a struct, so this copy keeps box 0's position even if Place empties
                // that box.
                Rectangle firstWord = section.sectionPositionBoxes[0];
                int placed = Array.IndexOf(section.wordArray, section.dummyWordsArray[0]);
                game.Place(section.dummyWordsArray[0], 0);

                game.Click(GameDriver.HelpButton);
                Assert.True(game.Get<bool>("instructionsInGame"));
                // While the instructions show, clicks on the answer row are ignored.
                game.Click(firstWord);
                Assert.False(game.Get<bool>("wordSelected"));

                // Here the left arrow closes the help and doesn't go back a section, and the
                // placed dummy stays placed.
                game.Click(GameDriver.LeftArrow);
                Assert.False(game.Get<bool>("instructionsInGame"));
                Assert.Equal(1, game.Get<int>("itemIndex"));
                Assert.Equal(Rectangle.Empty, section.sectionPositionBoxes[placed]);
                game.Click(firstWord);
                Assert.True(game.Get<bool>("wordSelected"));
            });
        }

        [Fact]
        public void HomeFromACvResetsTheGameToTheMenu()
        {
            GameDriver.Play(game =>
            {
                game.OpenCv(0, 0);
                Paragraph section = game.Section;
                // One word is placed so that the reset has something to undo.
                game.Place(GameDriver.RightWord(section, 0), 0);

                game.Click(GameDriver.GameHome);
                Assert.True(game.Get<bool>("inMenu"));
                Assert.False(game.Get<bool>("inGame"));
                Assert.False(game.Get<bool>("easySelected"));
                Assert.False(game.Get<bool>("easyMode1Selected"));
                Assert.Equal(0, game.Get<int>("attempts"));
                // The list is read again after Home, and its first blank is empty again.
                Assert.Contains("_____", game.Get<List<Paragraph>>("easy1Paragraphs")[0].linesArray[0].line);
            });
        }

        [Fact]
        public void FinishingEasyOneCountsItsWordsAndOpensEasyTwo()
        {
            GameDriver.Play(game =>
            {
                // The expected total is the number of missing words over all sections of Easy 1.
                int words = game.Get<List<Paragraph>>("easy1Paragraphs").Sum(p => p.missingWords.Count);
                // As after the third Hard CV: a CV finished later is still marked complete.
                game.Get<bool[]>("cvsCompleted")[8] = true;
                game.OpenCv(0, 0);
                game.FinishCv();
                Assert.Equal(words, game.Get<int>("wordsTotal"));
                Assert.True(game.Get<bool[]>("cvsCompleted")[0]);

                game.Click(GameDriver.GameHome);
                // Easy 2 opens only because finishing Easy 1 set cvsCompleted[0].
                game.OpenCv(0, 1);
                Assert.True(game.Get<bool>("inGame"));
                Assert.True(game.Get<bool>("easyMode2Selected"));
            });
        }

        [Fact]
        public void HardSectionsPassAndOnlyTheThirdHardCvEndsOnTheCongratulations()
        {
            GameDriver.Play(game =>
            {
                SpriteFont font = game.Get<SpriteFont>("gillSansMTFont");
                // The feedback lines are drawn from x = 100 in this font, so these are the right
                // ends of the two messages in pixels.
                int unlockedEnd = 100 + (int)font.MeasureString("You have unlocked the next level.").X;
                int congratulationsEnd = 100 + (int)font.MeasureString("Congratulations, you have completed all of the levels!").X;
                Rectangle unlockedText = new Rectangle(100, 162, unlockedEnd - 102, 19);
                // The tail lies past the end of the shorter unlocked message on the same row. Only
                // a longer line drawn there, such as the congratulations, puts ink in it. The
                // 2-pixel margins keep clear of glyph edges.
                Rectangle congratulationsTail = new Rectangle(unlockedEnd + 2, 162, congratulationsEnd - unlockedEnd - 4, 19);
                // The row above the message row, kept to check that the final screen leaves it
                // unchanged.
                Rectangle butRow = new Rectangle(100, 137, 800, 23);
                bool[] cvsCompleted = game.Get<bool[]>("cvsCompleted");
                // Marks Hard 1 done so that Hard 2 (index 7) can open.
                cvsCompleted[6] = true;

                game.OpenCv(2, 1);
                // A dummy is placed and taken back, so the CV is finished only after a wrong
                // placement.
                game.Place(game.Section.dummyWordsArray[0], 0);
                game.Click(game.Section.underscorePositions[0]);
                game.FinishCv();
                // Gives the feedback screen frames to draw before its pixels are read.
                game.WaitFrames(2);
                Assert.True(cvsCompleted[7]);
                Assert.True(game.HasInk(unlockedText));
                Assert.False(game.HasInk(congratulationsTail));
                Assert.True(game.HasInk(butRow));
                // Saved to compare with the same row on the final screen.
                Color[] butLineAlone = game.Pixels(butRow);

                game.Click(GameDriver.GameHome);
                game.OpenCv(2, 2);
                Assert.True(game.Get<bool>("hardMode3Selected"));
                game.Place(game.Section.dummyWordsArray[0], 0);
                game.Click(game.Section.underscorePositions[0]);
                game.FinishCv();
                game.WaitFrames(2);
                Assert.True(cvsCompleted[8]);
                Assert.True(game.HasInk(congratulationsTail));
                // The row holds the same pixels, so only the congratulations line differs between
                // the two screens.
                Assert.Equal(butLineAlone, game.Pixels(butRow));
            });
        }

        [Fact]
        public void EveryCvFileMeetsTheRulesOfItsDifficulty()
        {
            GameDriver.Play(game =>
            {
                for (int cv = 0; cv < CvLists.Length; cv++)
                {
                    // Easy and Intermediate (lists 0-5) have 5 blanks per section and Hard has 6.
                    // The dummy count rises from 2 for Easy to 3 for Intermediate and 4 for Hard.
                    int missing = cv < 6 ? 5 : 6;
                    int dummies = cv < 3 ? 2 : cv < 6 ? 3 : 4;
                    List<Paragraph> sections = game.Get<List<Paragraph>>(CvLists[cv]);
                    // Each CV has two to four sections.
                    Assert.InRange(sections.Count, 2, 4);
                    foreach (Paragraph section in sections)
                    {
                        string where = CvLists[cv] + " section " + section.index;
                        Assert.True(missing == section.missingWordsArray.Length, where + ": missing words");
                        Assert.True(dummies == section.dummyWordsArray.Length, where + ": dummy words");
                        Assert.True(missing == section.linesArray.Length, where + ": lines with a blank");
                        Assert.True(missing == section.underscorePositions.Count, where + ": blanks");
                        Assert.True(section.lines.Count <= 20, where + ": lines");
                        string[] words = section.missingWordsArray.Concat(section.dummyWordsArray).ToArray();
                        // No missing word may equal another or a dummy, or placing by word would
                        // be ambiguous.
                        Assert.True(words.Distinct().Count() == words.Length, where + ": words differ");
                        // RightWord uses Single, so it throws when no missing word, or more than
                        // one, rebuilds a blank line. The distinct count then requires a different
                        // word for each blank.
                        string[] filled = Enumerable.Range(0, missing).Select(i => GameDriver.RightWord(section, i)).ToArray();
                        Assert.True(filled.Distinct().Count() == missing, where + ": one blank a missing word");
                        foreach (Lines line in section.lines)
                        {
                            Assert.True(line.originalLine.Length <= 100, where + ": " + line.originalLine);
                            // Only printable ASCII from space through tilde is allowed, at most
                            // 100 characters per line.
                            Assert.True(line.originalLine.All(c => c >= ' ' && c <= '~'), where + ": " + line.originalLine);
                        }
                    }
                }
            });
        }
    }
}
