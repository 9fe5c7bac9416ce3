/*
 * Runs a fill-in-the-blanks CV game whose screens, input handling and drawing all happen in Draw,
 * which decides each frame what to do from a set of boolean screen flags; Update only calls the
 * base class. LoadXML parses nine XML files into lists of Paragraph sections, and SetUpParagraphs
 * blanks out each section's missing words and records click rectangles for the blanks and the word
 * slots. While a CV is open, Draw shows the section at itemIndex, moves words between slots and
 * blanks on clicks, and checks the section when the right arrow is clicked. Finished CVs are
 * marked in cvsCompleted, which decides which CVs and difficulties can still be opened.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Linq;
using System.IO;
using System.Windows.Forms;
using SpeechLib;
using ButtonState = Microsoft.Xna.Framework.Input.ButtonState;
#endregion
namespace MyCV
{
    /// <summary>
    /// Screens are not separate classes: the flags from inMenu to hardMode3Selected together decide
    /// which blocks of Draw run, and the home buttons set them back to the main menu.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// The only font. Its MeasureString results place the blue overlay word and the blank
        /// rectangles, so changing the font also moves the click areas of the blanks.
        /// </summary>
        SpriteFont gillSansMTFont;
        /// <summary>
        /// Ten on-screen positions of the word slots in two staggered rows at y 605 and 651. Slot i
        /// here has the same corner as sectionPositionBoxes[i] and as the box
        /// ReenableSectionPositionBox(i) returns.
        /// </summary>
        Vector2[] wordPositions;
        /// <summary>
        /// One list per CV, three per difficulty, each rebuilt by LoadXML. A list's Paragraph
        /// objects keep their filled-in lines, colours and slot boxes from frame to frame until the
        /// next rebuild.
        /// </summary>
        List<Paragraph> easy1Paragraphs,easy2Paragraphs,easy3Paragraphs,intermediate1Paragraphs, intermediate2Paragraphs, 
            intermediate3Paragraphs, hard1Paragraphs, hard2Paragraphs, hard3Paragraphs;
 
        Point mousePosition;

        Texture2D rightarrow, leftarrow, home, about, credits, help, instructions, no, opendoor, start, yes, mycvlogo, background, padlock, wordbox, easyButton, intermediateButton, hardButton, 
            easy1Button, easy2Button, easy3Button, intermediate1Button, intermediate2Button, intermediate3Button, hard1Button, hard2Button, hard3Button,
            partnershipLogo1, partnershipLogo2, partnershipLogo3, partnershipLogo4;

        /// <summary>
        /// Running counter used only by SetUpParagraphs to number the paragraphs of one list from
        /// zero.
        /// </summary>
        int index = 0;
        /// <summary>
        /// Section of the open CV, matched against Paragraph.index. It also indexes
        /// sectionCompleted and the first dimension of tempWords, so it must stay below 4.
        /// </summary>
        int itemIndex = 0;

        /// <summary>
        /// currentMouseState is read near the start of Draw and copied to previousMouseState at its
        /// end. A click is a Pressed current left button with a Released previous one, so holding
        /// the button down counts once.
        /// </summary>
        MouseState currentMouseState, previousMouseState;

        private XDocument doc1, doc2, doc3, doc4, doc5, doc6, doc7, doc8, doc9;

        /// <summary>
        /// inMenu, inInstructions, inAbout, inCredits and inGame pick a screen; with none of them
        /// set and no difficulty chosen, the difficulty buttons are shown. easySelected,
        /// intermediateSelected and hardSelected pick the difficulty, which also picks the slot
        /// layout in the game, and the nine ModeNSelected flags pick the CV. cvCompleted shows the
        /// result screen, sectionIncomplete and wordsIncorrect show the two warnings, wordSelected
        /// means a slot word is held, and instructionsInGame shows help inside the game.
        /// </summary>
        bool inMenu = true, inGame = false, inAbout = false, inInstructions = false, inCredits = false, easySelected = false, intermediateSelected = false, hardSelected = false, easyMode1Selected = false, easyMode2Selected = false,
            easyMode3Selected = false, intermediateMode1Selected = false, intermediateMode2Selected = false, intermediateMode3Selected = false, hardMode1Selected = false, hardMode2Selected = false,
            hardMode3Selected = false, cvCompleted = false, sectionIncomplete = false, wordsIncorrect = false, wordSelected = false, instructionsInGame = false;

        /// <summary>
        /// Five underscores, the marker that replaces each missing word in a line.
        /// </summary>
        string underscores;
        /// <summary>
        /// Speech object that reads a word aloud when its slot is clicked; created in Initialize.
        /// </summary>
        SpVoice voice;

        /// <summary>
        /// One flag per CV, indexed like cvCounter: 0 to 2 Easy, 3 to 5 Intermediate, 6 to 8 Hard.
        /// Nothing here sets an entry back to false, so progress lasts for the run of the game.
        /// </summary>
        bool[] cvsCompleted;
        /// <summary>
        /// One flag per section of the open CV, so that a correct section's words are added to
        /// wordsTotal once even if the player goes back and forward again. The menu clears it on
        /// each of its frames.
        /// </summary>
        bool[] sectionCompleted;
        /// <summary>
        /// temp is the slot index of the selected word; wordsCorrect is the count for the section
        /// being checked; wordsTotal sums the correct words of finished sections; cvCounter is the
        /// cvsCompleted index of the open CV; attempts counts placements; aboutPage is 0 or 1 for
        /// the two About pages.
        /// </summary>
        int temp = 0, wordsCorrect = 0, wordsTotal = 0, cvCounter = 0, attempts = 0, aboutPage = 0;
        /// <summary>
        /// wordToReplace is the blank marker, set to five underscores by SetUpParagraphs;
        /// wordChosen is the word of the selected slot, which goes into the next blank clicked.
        /// </summary>
        string wordToReplace, wordChosen;
        /// <summary>
        /// The word placed on each blank line, indexed by section (itemIndex) and then like
        /// linesArray. It is used to find which word to give back when a filled blank is clicked.
        /// </summary>
        string[,] tempWords;
        /// <summary>
        /// Mode names passed to SetUpParagraphs, which compares them with the literals Easy,
        /// Intermediate and Hard to choose the slot boxes.
        /// </summary>
        string easy, intermediate, hard;

        /// <summary>
        /// The section drawn this frame. Draw sets it to a new empty Paragraph and then, when a CV
        /// flag is set, to the list entry at itemIndex.
        /// </summary>
        Paragraph paragraph;
        /// <summary>
        /// The whole list of the open CV. Its Count tells the right arrow when the last section has
        /// been reached.
        /// </summary>
        List<Paragraph> paragraphs;
        
        /// <summary>
        /// Click areas of the difficulty and CV buttons, rebuilt each time their screen is drawn.
        /// </summary>
        Rectangle easyMode, intermediateMode, hardMode, easyMode1, easyMode2, easyMode3, intermediateMode1, intermediateMode2, intermediateMode3, hardMode1, hardMode2, hardMode3;

        /// <summary>
        /// Played when a word is placed into a blank; its one instance has IsLooped false, so each
        /// Play plays it once.
        /// </summary>
        SoundEffect poppingSound;
        SoundEffectInstance poppingSoundInstance;

        /// <summary>
        /// Asks for a 1000 by 750 back buffer, the size the fixed rectangles in Draw are laid out
        /// for, and shows the system cursor, which Draw switches between the arrow and the hand.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1000;
            graphics.PreferredBackBufferHeight = 750;
            this.IsMouseVisible = true;
        }

        /// <summary>
        /// Loads the font, all textures and the sound before calling base.Initialize, which in XNA
        /// calls LoadContent to create the SpriteBatch. The XML lists are not loaded here but on
        /// each frame of the main menu.
        /// </summary>
        protected override void Initialize()
        {
            gillSansMTFont = Content.Load<SpriteFont>("GillSansMT");
            easy = "Easy";
            intermediate = "Intermediate";
            hard = "Hard";
            // Slots 0 to 6 are used in Easy, 0 to 7 in Intermediate and all ten in Hard, the same
            // counts as the slot boxes SetUpParagraphs makes for each mode.
            wordPositions = new Vector2[]{
                new Vector2(40, 605),new Vector2(100, 651),
                new Vector2(200, 605),new Vector2(260, 651),
                new Vector2(360, 605),
                new Vector2(520, 605), new Vector2(600, 651), new Vector2(680, 605),
                new Vector2(760, 651), new Vector2(840, 605),
            };
            cvsCompleted = new bool[9];
            sectionCompleted = new bool[4];
            // Four sections, as in sectionCompleted, of at most six blank lines each before
            // tempWords[itemIndex, counter] goes out of range.
            tempWords = new string[4, 6];

           rightarrow = Content.Load<Texture2D>("rightarrow");
           leftarrow = Content.Load<Texture2D>("leftarrow");
            home = Content.Load<Texture2D>("Home");
            about = Content.Load<Texture2D>("AboutButton");
            credits = Content.Load<Texture2D>("CreditsButton");
            help = Content.Load<Texture2D>("Help");
            instructions = Content.Load<Texture2D>("InstructionsButton");
            no = Content.Load<Texture2D>("NoButton");
            opendoor = Content.Load<Texture2D>("opendoor");
            start = Content.Load<Texture2D>("StartButton");
            yes = Content.Load<Texture2D>("YesButton");
            mycvlogo = Content.Load<Texture2D>("MyCVLogo");
            background = Content.Load<Texture2D>("PaperBackground");
            padlock = Content.Load<Texture2D>("Lock");
            wordbox = Content.Load<Texture2D>("WordBox");
            easyButton = Content.Load<Texture2D>("EasyModeButton");
            intermediateButton = Content.Load<Texture2D>("IntermediateModeButton");
            hardButton = Content.Load<Texture2D>("HardModeButton");
            easy1Button = Content.Load<Texture2D>("EasyModeButton1");
            easy2Button = Content.Load<Texture2D>("EasyModeButton2");
            easy3Button = Content.Load<Texture2D>("EasyModeButton3");
            intermediate1Button = Content.Load<Texture2D>("IntermediateModeButton1");
            intermediate2Button = Content.Load<Texture2D>("IntermediateModeButton2");
            intermediate3Button = Content.Load<Texture2D>("IntermediateModeButton3");
            hard1Button = Content.Load<Texture2D>("HardModeButton1");
            hard2Button = Content.Load<Texture2D>("HardModeButton2");
            hard3Button = Content.Load<Texture2D>("HardModeButton3");

            partnershipLogo1 = Content.Load<Texture2D>("PartnershipLogo1");
            partnershipLogo2 = Content.Load<Texture2D>("PartnershipLogo2");
            partnershipLogo3 = Content.Load<Texture2D>("PartnershipLogo3");
            partnershipLogo4 = Content.Load<Texture2D>("PartnershipLogo4");

            // SAPI speech object; Speak is later called with the async flag so that reading a word
            // does not hold up the frame.
            voice = new SpVoice();
            poppingSound = Content.Load<SoundEffect>("Audio Recording");
            // A single instance is replayed for every placement.
            poppingSoundInstance = poppingSound.CreateInstance();
            poppingSoundInstance.IsLooped = false;

            base.Initialize();
        }

        /// <summary>
        /// Only creates the SpriteBatch; all other content is loaded in Initialize.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Game logic and mouse handling run in Draw, not here.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Each frame reads the mouse, resets the cursor and runs the screen blocks in a fixed
        /// order, each guarded by the state flags. Because they are separate if statements, a block
        /// that changes flags lets a later block run in the same frame with the same click, so the
        /// block order and where buttons overlap both matter. previousMouseState is updated only at
        /// the end, apart from the difficulty screen.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.White);
            spriteBatch.Begin();
           

            // Local button areas for the in-game arrows, home and help, and for the menu. Being
            // local, they can be set to Rectangle.Empty by the in-game help block for one frame
            // with no lasting effect.
            Rectangle rightarrow = new Rectangle(925, 650, 50, 50);
            Rectangle leftarrow = new Rectangle(25, 650, 50, 50);
            Rectangle homeButton = new Rectangle(425, 650, 50, 50);
            Rectangle helpButton = new Rectangle(525, 650, 50, 50);
            Rectangle openDoor = new Rectangle(0, 0, 1000, 750);
            Rectangle myCV = new Rectangle(350, 0, 300, 300);
            Rectangle start = new Rectangle(342, 300, 300, 50);
            Rectangle instructions = new Rectangle(342, 400, 300, 50);
            Rectangle about = new Rectangle(342, 500, 300, 50);
            Rectangle credits = new Rectangle(342, 600, 300, 50);

            // Top-left of the first CV line; each following line is drawn 23 pixels lower.
            Vector2 displayTextPosition = new Vector2(20, 45);

            // Read once per frame; every block below works from this snapshot.
            currentMouseState = Mouse.GetState();
            // Set back to the arrow every frame; the blocks below switch to the hand over anything
            // clickable.
            Cursor.Current = Cursors.Default;

            // Keeps paragraph from being null before a CV is chosen; it is replaced below when a
            // CV flag is set.
            paragraph = new Paragraph();

            // Main menu. While it is shown, the section flags are cleared and LoadXML rebuilds
            // every CV list on every frame, so a CV entered from here starts with all blanks empty
            // and all slots visible.
            if (inMenu)
            {
                for (int i = 0; i < sectionCompleted.Length; i++)
                {
                    sectionCompleted[i] = false;
                }
                GraphicsDevice.Clear(Color.White);
                LoadXML();
                spriteBatch.Draw(opendoor, openDoor, Color.White);
                spriteBatch.Draw(mycvlogo, myCV, Color.White);
                spriteBatch.Draw(this.start, start, Color.White);
                spriteBatch.Draw(this.instructions, instructions, Color.White);
                spriteBatch.Draw(this.about, about, Color.White);
                spriteBatch.Draw(this.credits, credits, Color.White);

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (start.Contains(mousePosition) || instructions.Contains(mousePosition) || about.Contains(mousePosition) || credits.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                // The four menu buttons do not overlap, so at most one of these tests matches a
                // click.
                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                   previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                    // Start clears inMenu and sets no other flag, which is the condition of the
                    // difficulty block below, so that screen is drawn and tested in this same
                    // frame.
                    if (start.Contains(mousePosition)) // if start button clicked
                    {
                        inMenu = false;
                    }

                    // Instructions, About and Credits each set their own flag, so their block
                    // below runs in this same frame.
                    if (instructions.Contains(mousePosition)) // if instructions button clicked
                    {
                        inMenu = false;
                        inInstructions = true;
                    }

                    if (about.Contains(mousePosition)) // if about button clicked
                    {
                        inMenu = false;
                        inAbout = true;
                    }

                    if (credits.Contains(mousePosition)) // if credits button clicked
                    {
                        inMenu = false;
                        inCredits = true;
                    }
                }
            }

            // Fixed help text with a home button at (900, 650) that leads back to the menu.
            if (inInstructions)
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(opendoor, openDoor, Color.White);
                spriteBatch.Draw(mycvlogo, myCV, Color.White);

                Rectangle whiteback = new Rectangle(900, 650, 50, 50);
                spriteBatch.Draw(home, whiteback, Color.White);
                spriteBatch.DrawString(gillSansMTFont, "Instructions", new Vector2(450, 300), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "My CV is an educational game that aims to teach the player how to write a CV (curriculum vitae).", new Vector2(5, 350), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "The style of the game is click and drop.", new Vector2(5, 375), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "Upon selecting a difficulty and a CV, the player will be presented with a section of a CV, but with some words missing.", new Vector2(5, 425), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "There will be a number of words at the bottom of the screen. Some of these words fit into the missing spots, but some do not. ", new Vector2(5, 450), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "The player must read through the CV and determine which word fits into which missing spot.", new Vector2(5, 475), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "The player can select a word by clicking on it, at which point the word will be read out and turn blue.", new Vector2(5, 525), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "The player can then click on one of the missing spots in the CV to replace it with the selected word.", new Vector2(5, 550), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "Once a word has been placed into a missing spot, it can be clicked again to be undone. When a word is selected, the player", new Vector2(5, 575), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "can click the word again to unselect it. After one section has been fully completed, the player must click on the", new Vector2(5, 600), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "right arrow to move onto the next section. They can only move on once all words are correct.", new Vector2(5, 625), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "Feedback is provided upon completion of a CV, as well as unlocking the next level.", new Vector2(5, 650), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "After all CVs of one difficulty have been completed, the next difficulty will be unlocked.", new Vector2(5, 675), Color.Black);

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (whiteback.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                   previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                    if (whiteback.Contains(mousePosition)) // if home button clicked
                    {
                        inInstructions = false;
                        inMenu = true;
                    }
                }
            }

            // Two About pages chosen by aboutPage. Because the pages are an if/else, a click that
            // turns the page is not seen by the other page's arrow, which sits in the same place
            // at (800, 650).
            if (inAbout)
            {
                if (aboutPage == 0)
                {
                    GraphicsDevice.Clear(Color.White);
                    spriteBatch.Draw(opendoor, openDoor, Color.White);
                    spriteBatch.Draw(mycvlogo, myCV, Color.White);

                    Rectangle whiteback = new Rectangle(900, 650, 50, 50);
                    Rectangle rightNextPageButton = new Rectangle(800, 650, 50, 50);
                    spriteBatch.DrawString(gillSansMTFont, "About My CV", new Vector2(450, 300), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "My CV is all about writing a CV (curriculum vitae), as many refugees may not know how to write a CV or even know what one is.", new Vector2(5, 350), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "It is designed to generate the kinds of scenarios that can be presented, when employers are searching for specific", new Vector2(5, 375), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "requirements from an individual. The purpose of this game is to teach migrant workers and refugees the UK standards of", new Vector2(5, 400), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "how fill out CV, when it comes to applying for a job application. This will help refugees and migrant workers to gain", new Vector2(5, 425), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "confidence in giving an idea of how to fill one out themselves and to gain an awareness of employment requirement process.", new Vector2(5, 450), Color.Black);

                    spriteBatch.DrawString(gillSansMTFont, "What is a CV?", new Vector2(450, 500), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "The term 'Curriculum Vitae', commonly abbreviated to CV, can be literally translated as 'course of life'.", new Vector2(5, 550), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "Sometimes referred to as a resume, it's a summary of your career history that is often the first phase", new Vector2(5, 575), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "in getting yourself noticed by potential employers.", new Vector2(5, 600), Color.Black);

                    spriteBatch.Draw(this.rightarrow, rightNextPageButton, Color.White);
                    spriteBatch.Draw(home, whiteback, Color.White);

                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                    if (whiteback.Contains(mousePosition) || rightNextPageButton.Contains(mousePosition))
                    {
                        Cursor.Current = Cursors.Hand;
                    }

                    if (currentMouseState.LeftButton == ButtonState.Pressed &&
                       previousMouseState.LeftButton == ButtonState.Released)
                    {
                        mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                        if (whiteback.Contains(mousePosition))
                        {
                            inAbout = false;
                            inMenu = true;
                        }

                        if (rightNextPageButton.Contains(mousePosition))
                        {
                            aboutPage = 1;
                        }
                    }
                }
                else
                {
                    GraphicsDevice.Clear(Color.White);
                    spriteBatch.Draw(opendoor, openDoor, Color.White);
                    spriteBatch.Draw(mycvlogo, myCV, Color.White);

                    Rectangle whiteback = new Rectangle(900, 650, 50, 50);
                    Rectangle leftPreviousPageButton = new Rectangle(800, 650, 50, 50);
                    spriteBatch.DrawString(gillSansMTFont, "Why CVs are requested", new Vector2(400, 300), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "When employers have a vacancy that they need to fill, they will put together a person specification; a list of the skills", new Vector2(5, 350), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "and experience they want the ideal candidate to possess. From this list, the job advert is created, which is where", new Vector2(5, 375), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "they will ask you to send them your CV. How closely your CV matches the person specification is the key factor in", new Vector2(5, 400), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "determining whether they see you as a suitable person to join their company.", new Vector2(5, 425), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "Unlike an application form, a CV allows you to decide which information is most relevant to each role you apply for.", new Vector2(5, 475), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "It needs to be:", new Vector2(5, 500), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "- concise", new Vector2(5, 525), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "- accurate", new Vector2(5, 550), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "- engaging", new Vector2(5, 575), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "- thorough", new Vector2(5, 600), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "The key word here is concise. It's not a place to list all your achievements and experiences", new Vector2(5, 650), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "as this would make it long, unwieldy and, in a busy recruitment office, a turn off.", new Vector2(5, 675), Color.Black);

                    spriteBatch.Draw(this.leftarrow, leftPreviousPageButton, Color.White);
                    spriteBatch.Draw(home, whiteback, Color.White);

                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                    if (whiteback.Contains(mousePosition) || leftPreviousPageButton.Contains(mousePosition))
                    {
                        Cursor.Current = Cursors.Hand;
                    }

                    if (currentMouseState.LeftButton == ButtonState.Pressed &&
                       previousMouseState.LeftButton == ButtonState.Released)
                    {
                        mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                        if (whiteback.Contains(mousePosition))
                        {
                            inAbout = false;
                            inMenu = true;
                            // Going home from the second page resets aboutPage, so About reopens
                            // on its first page.
                            aboutPage = 0;
                        }

                        if (leftPreviousPageButton.Contains(mousePosition))
                        {
                            aboutPage = 0;
                        }
                    }
                }
            }

            // Credit text, four logo images and a home button back to the menu.
            if (inCredits)
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(opendoor, openDoor, Color.White);
                spriteBatch.Draw(mycvlogo, myCV, Color.White);

                Rectangle whiteback = new Rectangle(900, 650, 50, 50);
                spriteBatch.DrawString(gillSansMTFont, "My CV has been developed by Alex Morgan and Sam Patel", new Vector2(250, 300), Color.Black);
                spriteBatch.DrawString(gillSansMTFont, "for the module Serious Games at Westbrook University.", new Vector2(250, 325), Color.Black);

                spriteBatch.Draw(partnershipLogo1, new Rectangle(100, 375, 400, 100), Color.White);
                spriteBatch.Draw(partnershipLogo2, new Rectangle(600, 375, 300, 150), Color.White);
                spriteBatch.Draw(partnershipLogo3, new Rectangle(100, 525, 300, 100), Color.White);
                spriteBatch.Draw(partnershipLogo4, new Rectangle(500, 525, 400, 100), Color.White);

                spriteBatch.Draw(home, whiteback, Color.White);

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (whiteback.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                   previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                    if (whiteback.Contains(mousePosition))
                    {
                        inCredits = false;
                        inMenu = true;
                    }
                }
            }

            // Difficulty screen, shown when no screen flag, difficulty or result is set. Each
            // button checks only the third CV of its own difficulty (cvsCompleted 2, 5 or 8); once
            // that CV is done, a click on the button does nothing.
            if ((!inGame && !inMenu && !inInstructions && !inAbout && !inCredits) && (!cvCompleted && !easySelected && !intermediateSelected && !hardSelected))
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(opendoor, openDoor, Color.White);

                easyMode = new Rectangle(380, 200, 240, 80);
                spriteBatch.Draw(easyButton, easyMode, Color.White);

                intermediateMode = new Rectangle(380, 350, 240, 80);
                spriteBatch.Draw(intermediateButton, intermediateMode, Color.White);

                hardMode = new Rectangle(380, 500, 240, 80);
                spriteBatch.Draw(hardButton, hardMode, Color.White);

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (easyMode.Contains(mousePosition) || intermediateMode.Contains(mousePosition) || hardMode.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                     previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                    if (easyMode.Contains(mousePosition))
                    {
                        // The empty branch means the click is ignored.
                        if (cvsCompleted[2])
                        { }
                        else
                        {
                            easySelected = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                    }

                    if (intermediateMode.Contains(mousePosition))
                    {
                        if (cvsCompleted[5])
                        { }
                        else
                        {
                            intermediateSelected = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                    }

                    if (hardMode.Contains(mousePosition))
                    {
                        if (cvsCompleted[8])
                        { }
                        else
                        {
                            hardSelected = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                    }

                    // The click is used up here, so the CV screen that opens in this frame does
                    // not take it too (the Intermediate button overlaps the second CV's box).
                    previousMouseState = currentMouseState;
                }
            }

            // Easy CV screen. CV 1 opens until it is done, CV 2 only after CV 1 and until it is
            // done, CV 3 after CV 2. A padlock is drawn over CV 2 until CV 1 is done and over CV 3
            // until CV 2 is done.
            if (!inGame && !inMenu && !cvCompleted && easySelected)
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(opendoor, openDoor, Color.White);

                easyMode1 = new Rectangle(70, 300, 240, 80);
                spriteBatch.Draw(easy1Button, easyMode1, Color.White);

                easyMode2 = new Rectangle(380, 300, 240, 80);
                spriteBatch.Draw(easy2Button, easyMode2, Color.White);

                if (cvsCompleted[0] == false)
                {
                spriteBatch.Draw(padlock, new Rectangle(450, 250, 100, 150), Color.White);
                }

                easyMode3 = new Rectangle(690, 300, 240, 80);
                spriteBatch.Draw(easy3Button, easyMode3, Color.White);

                if (cvsCompleted[1] == false)
                {
                spriteBatch.Draw(padlock, new Rectangle(760, 250, 100, 150), Color.White);
                }

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (easyMode1.Contains(mousePosition) || easyMode2.Contains(mousePosition) || easyMode3.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                     previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                    // Setting inGame lets the section selection and game blocks below run in this
                    // same frame.
                    if (easyMode1.Contains(mousePosition))
                    {
                        if (cvsCompleted[0])
                        { }
                        else
                        {
                            easyMode1Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                    }

                    if (easyMode2.Contains(mousePosition))
                    {
                        // CV 2 opens only after CV 1 is done and before CV 2 itself is.
                        if (cvsCompleted[0] && !cvsCompleted[1])
                        {
                            easyMode2Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        { }
                    }

                    if (easyMode3.Contains(mousePosition))
                    {
                        // CV 3 checks only that CV 2 is done; once CV 3 is done, the difficulty
                        // button no longer opens this screen.
                        if (cvsCompleted[1] == true)
                        {
                            easyMode3Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        { }
                    }
                }
            }

            // Intermediate CV screen with the same rules as Easy, using cvsCompleted 3 to 5.
            if ((!inGame && !inMenu && !cvCompleted) && (intermediateSelected))
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(opendoor, openDoor, Color.White);

                intermediateMode1 = new Rectangle(70, 300, 240, 80);
                spriteBatch.Draw(intermediate1Button, intermediateMode1, Color.White);

                intermediateMode2 = new Rectangle(380, 300, 240, 80);
                spriteBatch.Draw(intermediate2Button, intermediateMode2, Color.White);

                if (!cvsCompleted[3])
                {
                    spriteBatch.Draw(padlock, new Rectangle(450, 250, 100, 150), Color.White);
                }

                intermediateMode3 = new Rectangle(690, 300, 240, 80);
                spriteBatch.Draw(intermediate3Button, intermediateMode3, Color.White);

                if (!cvsCompleted[4])
                {
                    spriteBatch.Draw(padlock, new Rectangle(760, 250, 100, 150), Color.White);
                }

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (intermediateMode1.Contains(mousePosition) || intermediateMode2.Contains(mousePosition) || intermediateMode3.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                     previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                    if (intermediateMode1.Contains(mousePosition))
                    {
                        if (cvsCompleted[3])
                        { }
                        else
                        {
                            intermediateMode1Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                    }

                    if (intermediateMode2.Contains(mousePosition))
                    {
                        if (cvsCompleted[3] && !cvsCompleted[4])
                        {
                            intermediateMode2Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        { }
                    }

                    if (intermediateMode3.Contains(mousePosition))
                    {
                        if (cvsCompleted[4])
                        {
                            intermediateMode3Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        { }
                    }
                }
            }

            // Hard CV screen with the same rules as Easy, using cvsCompleted 6 to 8.
            if (!inGame && !inMenu && !cvCompleted && hardSelected)
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(opendoor, openDoor, Color.White);

                hardMode1 = new Rectangle(70, 300, 240, 80);
                spriteBatch.Draw(hard1Button, hardMode1, Color.White);

                hardMode2 = new Rectangle(380, 300, 240, 80);
                spriteBatch.Draw(hard2Button, hardMode2, Color.White);

                if (!cvsCompleted[6])
                {
                    spriteBatch.Draw(padlock, new Rectangle(450, 250, 100, 150), Color.White);
                }

                hardMode3 = new Rectangle(690, 300, 240, 80);
                spriteBatch.Draw(hard3Button, hardMode3, Color.White);

                if (!cvsCompleted[7])
                {
                    spriteBatch.Draw(padlock, new Rectangle(760, 250, 100, 150), Color.White);
                }

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (hardMode1.Contains(mousePosition) || hardMode2.Contains(mousePosition) || hardMode3.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                     previousMouseState.LeftButton == ButtonState.Released)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                    if (hardMode1.Contains(mousePosition))
                    {
                        if (cvsCompleted[6])
                        { }
                        else
                        {
                            hardMode1Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                    }

                    if (hardMode2.Contains(mousePosition))
                    {
                        if (cvsCompleted[6] && !cvsCompleted[7])
                        {
                            hardMode2Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        { }
                    }

                    if (hardMode3.Contains(mousePosition))
                    {
                        if (cvsCompleted[7])
                        {
                            hardMode3Selected = true;
                            inGame = true;
                            GraphicsDevice.Clear(Color.White);
                        }
                        else
                        { }
                    }
                }
            }

            // Each frame the chosen CV flag fetches the section whose index equals itemIndex and
            // records the CV's cvsCompleted index. List.Find returns null when no entry matches.
            // At most one of the nine flags is set, since each is set from its own CV screen and
            // the home buttons clear them all together.
            if (easyMode1Selected)
            {
                paragraph = easy1Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = easy1Paragraphs;
                cvCounter = 0;
            }

            if (easyMode2Selected)
            {
                paragraph = easy2Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = easy2Paragraphs;
                cvCounter = 1;
            }

            if (easyMode3Selected)
            {
                paragraph = easy3Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = easy3Paragraphs;
                cvCounter = 2;
                
            }

            if (intermediateMode1Selected)
            {
                paragraph = intermediate1Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = intermediate1Paragraphs;
                cvCounter = 3;
            }

            if (intermediateMode2Selected)
            {
                paragraph = intermediate2Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = intermediate2Paragraphs;
                cvCounter = 4;
            }

            if (intermediateMode3Selected)
            {
                paragraph = intermediate3Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = intermediate3Paragraphs;
                cvCounter = 5;
            }

            if (hardMode1Selected)
            {
                paragraph = hard1Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = hard1Paragraphs;
                cvCounter = 6;
            }

            if (hardMode2Selected)
            {
                paragraph = hard2Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = hard2Paragraphs;
                cvCounter = 7;
            }

            if (hardMode3Selected)
            {
                paragraph = hard3Paragraphs.Find(item => item.index == itemIndex);
                paragraphs = hard3Paragraphs;
                cvCounter = 8;
            }

            // Game screen. It draws the section's lines, the warnings and the word slots for the
            // difficulty, then handles clicks in one of two modes. With a word held, a click
            // places the word or drops it; with none held, clicks work the arrows, home, help,
            // slot selection and giving words back.
            if (inGame)
            {
                string possibleAnswers = "POSSIBLE ANSWERS";

                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(background, new Rectangle(0, 0, 1000, 400), Color.White);
                spriteBatch.Draw(background, new Rectangle(0, 400, 1000, 400), Color.White);
                // Centres the heading at x 500 by subtracting half its measured width.
                spriteBatch.DrawString(gillSansMTFont, possibleAnswers, new Vector2(500 - gillSansMTFont.MeasureString(possibleAnswers).X / 2, 560), Color.Black);

                // paragraph.lines holds every line of the section, including those without a
                // blank, which linesArray leaves out.
                foreach (Lines line in paragraph.lines)
                {
                    // spareLine equals originalLine only when the line had no missing word; a line
                    // still containing an underscore is unfilled; otherwise its blank has been
                    // filled.
                    if (line.spareLine == line.originalLine)
                    {
                        spriteBatch.DrawString(gillSansMTFont, line.line, displayTextPosition, Color.Black);
                    }
                    else if (line.line.Contains("_"))
                    {
                        spriteBatch.DrawString(gillSansMTFont, line.line, displayTextPosition, Color.Black);
                    }
                    else
                    {
                        int indexOfUnderscore = line.spareLine.IndexOf("_");
                        string lineReplaced = line.line.Substring(indexOfUnderscore);
                        string lineSpare = line.spareLine.Substring(indexOfUnderscore + 5);
                        string lineHalf = line.spareLine.Substring(0, indexOfUnderscore);
                        // When the blank ends the line, lineSpare is empty and lineReplaced is
                        // already just the word.
                        if (lineSpare != "")
                        {
                            lineReplaced = lineReplaced.Replace(lineSpare, "");
                        }
                        spriteBatch.DrawString(gillSansMTFont, line.line, displayTextPosition, Color.Black);
                        // The blue text lands on the same word in the black line drawn just before
                        // it, at the same height.
                        spriteBatch.DrawString(gillSansMTFont, lineReplaced, new Vector2((gillSansMTFont.MeasureString(lineHalf).X+20), displayTextPosition.Y), Color.Blue);
                    }
                    // 23 pixels per line, the same height SetUpParagraphs uses for blank
                    // rectangles when the text before a blank is empty.
                    displayTextPosition.Y += 23;
                }

                // Both warnings are set or cleared by the right-arrow check and cleared by the
                // home buttons; they share the top of the screen.
                if (sectionIncomplete == true)
                {
                    spriteBatch.DrawString(gillSansMTFont, "Not all missing words have been filled in!", new Vector2(350, 0), Color.Black);
                }

                if (wordsIncorrect == true)
                {
                    spriteBatch.DrawString(gillSansMTFont, "Not all of the words you have chosen are correct!", new Vector2(330, 0), Color.Black);
                }

                // Easy layout: five missing words and two dummy words are spread over slots 0 to 6
                // in a fixed mixed order. Writing each shown word into wordArray makes
                // wordArray[slot] the word in that slot, which selection, speech and
                // FindSectionPositionBox read. A placed word is still drawn, but its colour is
                // Transparent.
                if (easySelected == true)
                {
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[0], wordPositions[0], paragraph.wordColors[0]);
                    paragraph.wordArray[0] = paragraph.missingWordsArray[0];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[1], wordPositions[1], paragraph.wordColors[1]);
                    paragraph.wordArray[1] = paragraph.missingWordsArray[1];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[0], wordPositions[2], paragraph.wordColors[2]);
                    paragraph.wordArray[2] = paragraph.dummyWordsArray[0];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[2], wordPositions[3], paragraph.wordColors[3]);
                    paragraph.wordArray[3] = paragraph.missingWordsArray[2];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[1], wordPositions[4], paragraph.wordColors[4]);
                    paragraph.wordArray[4] = paragraph.dummyWordsArray[1];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[3], wordPositions[5], paragraph.wordColors[5]);
                    paragraph.wordArray[5] = paragraph.missingWordsArray[3];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[4], wordPositions[6], paragraph.wordColors[6]);
                    paragraph.wordArray[6] = paragraph.missingWordsArray[4];

                    spriteBatch.Draw(this.rightarrow, rightarrow, Color.White);
                    spriteBatch.Draw(this.leftarrow, leftarrow, Color.White);
                    spriteBatch.Draw(home, homeButton, Color.White);
                    spriteBatch.Draw(help, helpButton, Color.White);
                }
                else if (intermediateSelected == true)
                {
                    // Intermediate layout: five missing words and three dummy words over slots 0
                    // to 7.
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[0], wordPositions[0], paragraph.wordColors[0]);
                    paragraph.wordArray[0] = paragraph.dummyWordsArray[0];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[0], wordPositions[1], paragraph.wordColors[1]);
                    paragraph.wordArray[1] = paragraph.missingWordsArray[0];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[1], wordPositions[2], paragraph.wordColors[2]);
                    paragraph.wordArray[2] = paragraph.missingWordsArray[1];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[1], wordPositions[3], paragraph.wordColors[3]);
                    paragraph.wordArray[3] = paragraph.dummyWordsArray[1];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[2], wordPositions[4], paragraph.wordColors[4]);
                    paragraph.wordArray[4] = paragraph.missingWordsArray[2];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[3], wordPositions[5], paragraph.wordColors[5]);
                    paragraph.wordArray[5] = paragraph.missingWordsArray[3];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[2], wordPositions[6], paragraph.wordColors[6]);
                    paragraph.wordArray[6] = paragraph.dummyWordsArray[2];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[4], wordPositions[7], paragraph.wordColors[7]);
                    paragraph.wordArray[7] = paragraph.missingWordsArray[4];
                    
                    spriteBatch.Draw(this.rightarrow, rightarrow, Color.White);
                    spriteBatch.Draw(this.leftarrow, leftarrow, Color.White);
                    spriteBatch.Draw(home, homeButton, Color.White);
                    spriteBatch.Draw(help, helpButton, Color.White);
                }
                else if (hardSelected == true)
                {
                    // Hard layout: six missing words and four dummy words over slots 0 to 9.
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[0], wordPositions[0], paragraph.wordColors[0]);
                    paragraph.wordArray[0] = paragraph.missingWordsArray[0];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[0], wordPositions[1], paragraph.wordColors[1]);
                    paragraph.wordArray[1] = paragraph.dummyWordsArray[0];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[1], wordPositions[2], paragraph.wordColors[2]);
                    paragraph.wordArray[2] = paragraph.missingWordsArray[1];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[1], wordPositions[3], paragraph.wordColors[3]);
                    paragraph.wordArray[3] = paragraph.dummyWordsArray[1];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[2], wordPositions[4], paragraph.wordColors[4]);
                    paragraph.wordArray[4] = paragraph.missingWordsArray[2];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[3], wordPositions[5], paragraph.wordColors[5]);
                    paragraph.wordArray[5] = paragraph.missingWordsArray[3];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[2], wordPositions[6], paragraph.wordColors[6]);
                    paragraph.wordArray[6] = paragraph.dummyWordsArray[2];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[4], wordPositions[7], paragraph.wordColors[7]);
                    paragraph.wordArray[7] = paragraph.missingWordsArray[4];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.dummyWordsArray[3], wordPositions[8], paragraph.wordColors[8]);
                    paragraph.wordArray[8] = paragraph.dummyWordsArray[3];
                    spriteBatch.DrawString(gillSansMTFont, paragraph.missingWordsArray[5], wordPositions[9], paragraph.wordColors[9]);
                    paragraph.wordArray[9] = paragraph.missingWordsArray[5];

                    spriteBatch.Draw(this.rightarrow, rightarrow, Color.White);
                    spriteBatch.Draw(this.leftarrow, leftarrow, Color.White);
                    spriteBatch.Draw(home, homeButton, Color.White);
                    spriteBatch.Draw(help, helpButton, Color.White);
                }

                // Draws the box texture for each slot whose click box is not empty, so emptying a
                // box, when its word is placed or help is open, also hides the texture.
                for (int counter = 0; counter < paragraph.wordArray.Length; counter++)
                {
                    if (paragraph.sectionPositionBoxes[counter] != Rectangle.Empty)
                    {
                        // Starts 8 pixels left of the word and is 130 by 30; for example, slot 0
                        // at (40, 605) gets its box at (32, 605).
                        Rectangle wordBackground = new Rectangle((int)wordPositions[counter].X - 8, (int)wordPositions[counter].Y, 130, 30);
                        spriteBatch.Draw(wordbox, wordBackground, Color.White);
                    }
                }
                
                // While a word is held, the arrows, home and help are not handled, because those
                // checks sit in the else branch.
                if (wordSelected == true)
                {
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                    // Hover feedback only; the clicks are tested below.
                    for (int counter = 0; counter < paragraph.underscorePositions.Count; counter++)
                    {
                        if (paragraph.underscorePositions[counter].Contains(mousePosition))
                        {
                            Cursor.Current = Cursors.Hand;
                        }
                    }
                    for (int counter = 0; counter < paragraph.sectionPositionBoxes.Length; counter++)
                    {
                        if (paragraph.sectionPositionBoxes[counter].Contains(mousePosition))
                        {
                            Cursor.Current = Cursors.Hand;
                        }
                    }

                    // With a word held, a click either places it into a blank or drops it.
                    if (currentMouseState.LeftButton == ButtonState.Pressed &&
                           previousMouseState.LeftButton == ButtonState.Released)
                    {
                        mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                        // counter walks linesArray, and underscorePositions[counter] is the blank
                        // rectangle of the same line, since SetUpParagraphs adds one rectangle per
                        // line with a blank, in order, and linesArray keeps only those lines.
                        for (int counter = 0; counter < paragraph.linesArray.Length; counter++)
                        {
                            for (int count = 0; count < paragraph.underscorePositions.Count; count++)
                            {
                                // A filled blank is left as it is, so its word can still be
                                // given back, and a placement is made and counted only once.
                                if (paragraph.underscorePositions[counter].Contains(mousePosition) && paragraph.linesArray[counter].line.Contains(wordToReplace))
                                {
                                    // Fills the first blank of the line. The slot is then hidden
                                    // and its box emptied so it cannot be chosen again, and
                                    // attempts counts the placement whether it is right or not.
                                    paragraph.linesArray[counter].line = ReplaceFirst(paragraph.linesArray[counter].line, wordToReplace, wordChosen);
                                    wordSelected = false;
                                    paragraph.wordColors[temp] = Color.Transparent;
                                    paragraph.sectionPositionBoxes[temp] = Rectangle.Empty;
                                    // The record is kept per section and line, so the word can be
                                    // given back from this blank later, even after moving between
                                    // sections.
                                    tempWords[itemIndex, counter] = wordChosen;
                                    attempts++;
                                    poppingSoundInstance.Play();
                                }
                            }
                            // Clicking the held word's own slot again drops the selection and
                            // turns the word back to black.
                            if (paragraph.sectionPositionBoxes[temp].Contains(mousePosition))
                            {
                                wordSelected = false;
                                paragraph.wordColors[temp] = Color.Black;
                            }
                        }
                    }
                }
                else
                {
                    // In-game help. Emptying every slot box stops slot clicks and box textures,
                    // and the local right arrow, home and help rectangles are emptied for this
                    // frame, so among the buttons only the left arrow responds. The backgrounds
                    // drawn again here cover the CV text drawn earlier in the frame.
                    if (instructionsInGame)
                    {
                        for (int counter = 0; counter < paragraph.sectionPositionBoxes.Length; counter++)
                        {
                            paragraph.sectionPositionBoxes[counter] = Rectangle.Empty;
                        }

                        rightarrow = Rectangle.Empty;
                        homeButton = Rectangle.Empty;
                        helpButton = Rectangle.Empty;

                        GraphicsDevice.Clear(Color.White);
                        spriteBatch.Draw(background, new Rectangle(0, 0, 1000, 400), Color.White);
                        spriteBatch.Draw(background, new Rectangle(0, 400, 1000, 400), Color.White);

                        spriteBatch.DrawString(gillSansMTFont, "Instructions", new Vector2(450, 45), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "My CV is an educational game that aims to teach the player how to write a CV (curriculum vitae).", new Vector2(5, 91), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "The style of the game is click and drop.", new Vector2(5, 114), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "Upon selecting a difficulty and a CV, the player will be presented with a section of a CV, but with some words missing.", new Vector2(5, 160), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "There will be a number of words at the bottom of the screen. Some of these words fit into the missing spots, but some do not. ", new Vector2(5, 183), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "The player must read through the CV and determine which word fits into which missing spot.", new Vector2(5, 206), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "The player can select a word by clicking on it, at which point the word will be read out and turn blue.", new Vector2(5, 252), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "The player can then click on one of the missing spots in the CV to replace it with the selected word.", new Vector2(5, 275), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "Once a word has been placed into a missing spot, it can be clicked again to be undone. When a word is selected, the player", new Vector2(5, 298), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "can click the word again to unselect it. After one section has been fully completed, the player must click on the", new Vector2(5, 321), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "right arrow to move onto the next section. They can only move on once all words are correct.", new Vector2(5, 344), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "Feedback is provided upon completion of a CV, as well as unlocking the next level.", new Vector2(5, 367), Color.Black);
                        spriteBatch.DrawString(gillSansMTFont, "After all CVs of one difficulty have been completed, the next difficulty will be unlocked.", new Vector2(5, 390), Color.Black);

                        spriteBatch.Draw(this.leftarrow, leftarrow, Color.White);

                        mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                        if (leftarrow.Contains(mousePosition))
                        {
                            Cursor.Current = Cursors.Hand;
                        }

                        if (currentMouseState.LeftButton == ButtonState.Pressed &&
                              previousMouseState.LeftButton == ButtonState.Released)
                        {
                            mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                            if (leftarrow.Contains(mousePosition))
                            {
                                instructionsInGame = false;
                                for (int counter = 0; counter < paragraph.sectionPositionBoxes.Length; counter++)
                                {
                                    // Leaving help restores the boxes of the words not placed; a
                                    // placed word stays hidden until it is given back.
                                    // ReenableSectionPositionBox returns the fixed slot rectangle
                                    // for each index.
                                    if (paragraph.wordColors[counter] != Color.Transparent)
                                    {
                                        paragraph.sectionPositionBoxes[counter] = ReenableSectionPositionBox(counter);
                                    }
                                }
                                // The closing click is not handled again by the CV screen's left arrow.
                                leftarrow = Rectangle.Empty;
                            }
                        }
                    }

                    // Hover feedback for the buttons, blanks and slots; rectangles emptied by the
                    // help block match no point.
                    mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                    if (rightarrow.Contains(mousePosition) || leftarrow.Contains(mousePosition) || homeButton.Contains(mousePosition) || helpButton.Contains(mousePosition))
                    {
                        Cursor.Current = Cursors.Hand;
                    }

                    for (int counter = 0; counter < paragraph.underscorePositions.Count; counter++)
                    {
                        if (paragraph.underscorePositions[counter].Contains(mousePosition))
                        {
                            Cursor.Current = Cursors.Hand;
                        }
                    }
                    for (int counter = 0; counter < paragraph.sectionPositionBoxes.Length; counter++)
                    {
                        if (paragraph.sectionPositionBoxes[counter].Contains(mousePosition))
                        {
                            Cursor.Current = Cursors.Hand;
                        }
                    }

                    if (currentMouseState.LeftButton == ButtonState.Pressed &&
                     previousMouseState.LeftButton == ButtonState.Released)
                    {
                        mousePosition = new Point(currentMouseState.X, currentMouseState.Y);

                        // Checks the section. Any line still holding five underscores shows the
                        // incomplete warning; otherwise, lines equal to their originalLine count
                        // as correct. For example, five filled blank lines with four right give
                        // wordsCorrect 4, fewer than five missing words, so the wrong-words
                        // warning shows.
                        if (rightarrow.Contains(mousePosition))
                        {
                            // lineCount counts filled lines; it must reach the length of
                            // linesArray before the words are checked.
                            int lineCount = 0;
                            for (int counter = 0; counter < paragraph.linesArray.Length; counter++)
                            {
                                if (paragraph.linesArray[counter].line.Contains("_____"))
                                {
                                    sectionIncomplete = true;
                                    wordsIncorrect = false;
                                }
                                else
                                {
                                    lineCount++;
                                }
                            }

                            // The section is checked only when every line with a blank has been
                            // filled: five lines in Easy and Intermediate, six in Hard.
                            if (lineCount == paragraph.linesArray.Length)
                            {
                                wordsCorrect = 0;
                                sectionIncomplete = false;
                                for (int counter = 0; counter < paragraph.linesArray.Length; counter++)
                                {
                                    // A line counts as right only when its whole text matches the
                                    // XML text again, so the count is per blank line, not per
                                    // word.
                                    if (paragraph.linesArray[counter].line == paragraph.linesArray[counter].originalLine)
                                    {
                                        wordsCorrect++;
                                    }
                                }

                                // On success the section adds to wordsTotal only the first time,
                                // then the next section opens, or after the last section the
                                // result screen does.
                                if (wordsCorrect == paragraph.missingWords.Count)
                                {
                                    if (sectionCompleted[itemIndex] == false)
                                    {
                                        sectionCompleted[itemIndex] = true;
                                        wordsTotal += wordsCorrect;
                                    }
                                    // paragraphs.Count - 1 is the last section index; with four
                                    // sections itemIndex runs 0 to 3, and a passed check on 3 ends
                                    // the CV.
                                    if (itemIndex < paragraphs.Count-1)
                                    {
                                        itemIndex ++;
                                        
                                        sectionIncomplete = false;
                                        wordsIncorrect = false;
                                    }
                                    else
                                    {
                                        // inGame false with cvCompleted true selects the result
                                        // screen below, which runs in this same frame.
                                        inGame = false;
                                        cvCompleted = true;
                                    }
                                }
                                else
                                {
                                    // The words stay where they are; the player gives wrong ones
                                    // back and tries again.
                                    wordsIncorrect = true;
                                }
                            }
                        }

                        // Going back keeps the earlier section's filled lines, since its Paragraph
                        // object stays in the list until the menu rebuilds it; moving forward
                        // again checks it again.
                        if (leftarrow.Contains(mousePosition))
                        {
                            if (itemIndex > 0)
                            {
                                itemIndex--;
                            }
                        }

                        // Selects the word in a slot: it turns blue, is spoken, and becomes
                        // wordChosen, and temp remembers the slot so that placing or dropping it
                        // can update that slot.
                        for (int counter = 0; counter < paragraph.sectionPositionBoxes.Length; counter++)
                        {
                            if (paragraph.sectionPositionBoxes[counter].Contains(mousePosition))
                            {
                                wordSelected = true;
                                paragraph.wordColors[counter] = Color.Blue;
                                temp = counter;
                                // SVSFlagsAsync makes Speak return at once, so the frame carries
                                // on while the word is read.
                                voice.Speak(paragraph.wordArray[counter], (SpeechVoiceSpeakFlags.SVSFlagsAsync));
                                wordChosen = paragraph.wordArray[counter];
                            }
                        }

                        // Gives a placed word back when its filled blank is clicked: the first
                        // occurrence of the word in the line turns back into the blank, the slot
                        // holding that word is found by its text and shown again, and the record
                        // is cleared.
                        for (int counter = 0; counter < paragraph.linesArray.Length; counter++)
                        {
                            for (int count = 0; count < paragraph.underscorePositions.Count; count++)
                            {
                                if (paragraph.underscorePositions[counter].Contains(mousePosition))
                                {
                                    // Only blanks with a recorded word can be given back; a null
                                    // or empty record leaves the line alone.
                                    if (tempWords[itemIndex, counter] == "" || tempWords[itemIndex, counter] == null)
                                    { }
                                    else
                                    {
                                        paragraph.linesArray[counter].line = ReplaceFirst(paragraph.linesArray[counter].line, tempWords[itemIndex, counter], wordToReplace);

                                        // temp is overwritten with the slot found; if no slot has
                                        // the word, the previous temp is kept.
                                        temp = FindSectionPositionBox(temp, tempWords[itemIndex, counter], paragraph);
                                        paragraph.wordColors[temp] = Color.Black;
                                        // The slot's colour and box come back, so the word can be
                                        // chosen again.
                                        paragraph.sectionPositionBoxes[temp] = ReenableSectionPositionBox(temp);

                                        tempWords[itemIndex, counter] = null;
                                    }
                                }
                            }
                        }

                        // Home clears every screen, difficulty and CV flag, the current section
                        // and the per-CV counters and records, so a later CV starts from section
                        // 0; cvsCompleted is kept.
                        if (homeButton.Contains(mousePosition))
                        {
                            inMenu = true;
                            inGame = false;
                            easySelected = false;
                            intermediateSelected = false;
                            hardSelected = false;
                            easyMode1Selected = false;
                            easyMode2Selected = false;
                            easyMode3Selected = false;
                            intermediateMode1Selected = false;
                            intermediateMode2Selected = false;
                            intermediateMode3Selected = false;
                            hardMode1Selected = false;
                            hardMode2Selected = false;
                            hardMode3Selected = false;
                            paragraph = null;
                            paragraphs = null;
                            cvCompleted = false;
                            sectionIncomplete = false;
                            wordsIncorrect = false;
                            itemIndex = 0;
                            wordsTotal = 0;
                            attempts = 0;
                            // Clears the recorded placements of every section.
                            Array.Clear(tempWords, 0, tempWords.Length);
                        }

                        // Help takes effect from the next frame, when the in-game help block runs.
                        if (helpButton.Contains(mousePosition))
                        {
                            instructionsInGame = true;
                        }
                    }
                }
            }

            // Result screen for the CV just finished. wordsTotal is the number of correct words,
            // so attempts minus wordsTotal is the number of wrong placements. For example, 7
            // attempts for 5 words gives 5 - (7 - 5) = 3 right first time and 2 wrong.
            if (!inGame && !inMenu && cvCompleted)
            {
                GraphicsDevice.Clear(Color.White);
                spriteBatch.Draw(background, new Rectangle(0, 0, 1000, 400), Color.White);
                spriteBatch.Draw(background, new Rectangle(0, 400, 1000, 400), Color.White);

                // attempts counts every placement of this CV once, wrong ones included.
                float timesTried = attempts;

                // timesTried is a float, so the sums below are done in float arithmetic.
                spriteBatch.DrawString(gillSansMTFont, "It took you " + timesTried + " attempts to get " + wordsTotal + " words correct.", new Vector2(100, 91), Color.Black);
                // Equal only when no placement was wrong.
                if (timesTried == wordsTotal)
                {
                    spriteBatch.DrawString(gillSansMTFont, "That means you got every word correct first time! Well done!", new Vector2(100, 114), Color.Black);
                }
                else
                {
                    spriteBatch.DrawString(gillSansMTFont, "That means, on average, you got " + (wordsTotal - (timesTried-wordsTotal)) + " words correct on the first try,", new Vector2(100, 114), Color.Black);
                    spriteBatch.DrawString(gillSansMTFont, "but " + (timesTried - wordsTotal) + " words incorrect on the first try and had to move words around.", new Vector2(100, 137), Color.Black);
                }

                // Marks this CV complete and shows the unlock message. It is re-set every frame
                // while the screen is open. Once cvsCompleted[8] is set, only the congratulations
                // line is drawn, and later CVs are still marked complete.
                cvsCompleted[cvCounter] = true;
                if (cvsCompleted[8] == false)
                {
                    spriteBatch.DrawString(gillSansMTFont, "You have unlocked the next level.", new Vector2(100, 160), Color.Black);
                }
                else if (cvsCompleted[8] == true)
                {
                    spriteBatch.DrawString(gillSansMTFont, "Congratulations, you have completed all of the levels!", new Vector2(100, 160), Color.Black);
                }

                // homeButton here is the same local rectangle at (425, 650) used in the game.
                spriteBatch.Draw(home, homeButton, Color.White);

                mousePosition = new Point(currentMouseState.X, currentMouseState.Y);
                if (homeButton.Contains(mousePosition))
                {
                    Cursor.Current = Cursors.Hand;
                }

                // Uses the mousePosition read just above in this frame; home resets the same state
                // as the in-game home button.
                if (currentMouseState.LeftButton == ButtonState.Pressed &&
                     previousMouseState.LeftButton == ButtonState.Released)
                {
                    if (homeButton.Contains(mousePosition))
                    {
                        inMenu = true;
                        inGame = false;
                        easySelected = false;
                        intermediateSelected = false;
                        hardSelected = false;
                        easyMode1Selected = false;
                        easyMode2Selected = false;
                        easyMode3Selected = false;
                        intermediateMode1Selected = false;
                        intermediateMode2Selected = false;
                        intermediateMode3Selected = false;
                        hardMode1Selected = false;
                        hardMode2Selected = false;
                        hardMode3Selected = false;
                        paragraph = null;
                        paragraphs = null;
                        cvCompleted = false;
                        sectionIncomplete = false;
                        wordsIncorrect = false;
                        itemIndex = 0;
                        wordsTotal = 0;
                        attempts = 0;
                        Array.Clear(tempWords, 0, tempWords.Length);
                    }
                }
            }
            spriteBatch.End();
            // Stored after all blocks have run, so a press seen in this frame is not taken as a
            // new click in the next frame.
            previousMouseState = currentMouseState;
            base.Draw(gameTime);
        }

        /// <summary>
        /// Replaces only the first match of search in text, or returns text unchanged if there is
        /// none. For example, ReplaceFirst("a _____ b _____", "_____", "cat") gives "a cat b
        /// _____". An empty search matches at position 0, so replace is put in front of text.
        /// </summary>
        public string ReplaceFirst(string text, string search, string replace)
        {
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            // pos + search.Length skips past the matched text.
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Builds one Paragraph per paragraph element of doc, in document order. Its sectionline
        /// elements become Lines, with line and originalLine both set to the text of the line
        /// child, and its missingword and dummyword elements are read from their word child.
        /// Descendants searches at any depth. The ref parameter is replaced by the new list, so the
        /// contents of the list the caller passes in are not used. A missing child makes Element
        /// return null, and reading Value then throws.
        /// </summary>
        public void LoadParagraphs(XDocument doc, ref List<Paragraph> paragraphs)
        {
            paragraphs = (
                    from paragraph in doc.Descendants("paragraph")
                    select new Paragraph()
                    {
                        lines = (from i in paragraph.Descendants("sectionline")
                                 select new Lines()
                                 {
                                     line = System.Convert.ToString(i.Element("line").Value),
                                     originalLine = System.Convert.ToString(i.Element("line").Value)
                                 }).ToList(),
                        missingWords = (from i in paragraph.Descendants("missingword")
                                        select new MissingWords()
                                        {
                                            missingword = System.Convert.ToString(i.Element("word").Value)
                                        }).ToList(),
                        dummyWords = (from i in paragraph.Descendants("dummyword")
                                      select new DummyWords()
                                      {
                                          dummyword = System.Convert.ToString(i.Element("word").Value)
                                      }).ToList()
                    }).ToList();
        }

        /// <summary>
        /// Prepares each Paragraph of a list for play: it numbers it, copies the words into arrays,
        /// blanks out the missing words, records one click rectangle per line with a blank, keeps
        /// only those lines in linesArray, colours all slots black and picks the slot boxes by
        /// mode. It must run after LoadParagraphs and before Draw uses the list.
        /// </summary>
        public void SetUpParagraphs(ref List<Paragraph> paragraphs, string mode)
        {
            // Reset for each list, so each CV's sections are numbered from 0, which Draw's Find by
            // itemIndex relies on.
            index = 0;
            foreach (Paragraph paragraph in paragraphs)
            {
                // count sets the vertical position of each blank's rectangle; it starts at 1 and
                // goes up on every line, whether or not the line has a blank.
                int count = 1;
                paragraph.index = index;
                index++;
                paragraph.missingWordsArray = new string[paragraph.missingWords.Count];
                paragraph.dummyWordsArray = new string[paragraph.dummyWords.Count];
                // wordArray and wordColors have one entry per missing and dummy word; Draw fills
                // wordArray in slot order.
                paragraph.wordArray = new string[paragraph.missingWords.Count + paragraph.dummyWords.Count];
                paragraph.linesArray = new Lines[paragraph.lines.Count];
                paragraph.wordColors = new Color[paragraph.wordArray.Length];
                paragraph.underscorePositions = new List<Rectangle>();

                // The arrays keep the XML order of the words. Draw reads them by fixed index, so
                // Easy needs at least five missing and two dummy words, Intermediate five and
                // three, and Hard six and four.
                foreach (MissingWords word in paragraph.missingWords)
                {
                    paragraph.missingWordsArray[paragraph.missingWordsArrayIndex] = word.missingword;
                    paragraph.missingWordsArrayIndex++;
                }
                foreach (DummyWords dummy in paragraph.dummyWords)
                {
                    paragraph.dummyWordsArray[paragraph.dummyWordsArrayIndex] = dummy.dummyword;
                    paragraph.dummyWordsArrayIndex++;
                }
                foreach (Lines line in paragraph.lines)
                {
                    // Replace changes every occurrence of each missing word in the line, including
                    // occurrences inside longer words.
                    for (int i = 0; i < paragraph.missingWordsArray.Length; i++)
                    {
                        underscores = "_____";
                        line.line = line.line.Replace(paragraph.missingWordsArray[i], underscores);
                    }
                    // Only the first underscore sets the rectangle, so one rectangle is added per
                    // line however many blanks it holds.
                    int indexOfUnderscore = 0;
                    indexOfUnderscore = line.line.IndexOf("_");
                    if (indexOfUnderscore < 0)
                    {
                        count += 1;
                    }
                    else
                    {
                        // Sets the marker that Draw searches for when placing a word.
                        wordToReplace = "_____";
                        string line_half = line.line.Substring(0, indexOfUnderscore);
                        Vector2 half_text_size;
                        // With no text before the blank, MeasureString is not called and a height
                        // of 23 is used, the same step Draw uses between lines.
                        if (line_half == "")
                        {
                            half_text_size.X = 0;
                            half_text_size.Y = 23;
                        }
                        else
                        {
                            half_text_size.X = gillSansMTFont.MeasureString(line_half).X;
                            half_text_size.Y = gillSansMTFont.MeasureString(line_half).Y;
                        }
                        // The five underscores give the blank's width and height.
                        Vector2 wordToReplaceSize = gillSansMTFont.MeasureString(wordToReplace);
                        count += 1;
                        // The rectangle starts 20 pixels in, where Draw starts each line. For the
                        // first line count is 2, so with a measured height of 23 its top is 46,
                        // one pixel below where Draw puts that line at 45; in general, the k-th
                        // line's top is 23 × (k + 1).
                        Rectangle position = new Rectangle((int)half_text_size.X + 20, ((int)half_text_size.Y * count), (int)wordToReplaceSize.X, (int)wordToReplaceSize.Y);
                        paragraph.underscorePositions.Add(position);
                    }
                    // spareLine keeps the blanked text, so Draw can tell unfilled, filled and
                    // blank-free lines apart and find where the blank was.
                    line.spareLine = line.line;
                }
                paragraph.underscorePositionsArray = paragraph.underscorePositions.ToArray();
                // linesArray shares its Lines objects with lines, so filling a blank through
                // linesArray changes what Draw shows from lines.
                paragraph.linesArray = paragraph.lines.ToArray();
                // Drops lines with no blank; i-- repeats the index after a removal, so the line
                // that has shifted into it is checked too.
                for (int i = 0; i < paragraph.linesArray.Length; i++)
                {
                    if (!(paragraph.linesArray[i].line.Contains("_____")))
                    {
                        List<Lines> list = new List<Lines>(paragraph.linesArray);
                        list.RemoveAt(i);
                        paragraph.linesArray = list.ToArray();
                        i--;
                    }
                }
                // All slots start black and visible.
                for (int i = 0; i < paragraph.wordColors.Length; i++)
                {
                    paragraph.wordColors[i] = Color.Black;
                }

                // The boxes match wordPositions for slots 0 to 6, 0 to 7 or 0 to 9; any other mode
                // string leaves sectionPositionBoxes unassigned.
                if (mode == "Easy")
                {
                    paragraph.sectionPositionBoxes = new Rectangle[]
                    {
                    new Rectangle(40, 605, 120, 30),
                    new Rectangle(100, 651, 120, 30),
                    new Rectangle(200, 605, 120, 30),
                    new Rectangle(260, 651, 120, 30),
                    new Rectangle(360, 605, 120, 30),
                    new Rectangle(520, 605, 120, 30),
                    new Rectangle(600, 651, 120, 30),
                    };
                }
                else if (mode == "Intermediate")
                {
                    paragraph.sectionPositionBoxes = new Rectangle[]
                    {
                    new Rectangle(40, 605, 120, 30),
                    new Rectangle(100, 651, 120, 30),
                    new Rectangle(200, 605, 120, 30),
                    new Rectangle(260, 651, 120, 30),
                    new Rectangle(360, 605, 120, 30),
                    new Rectangle(520, 605, 120, 30),
                    new Rectangle(600, 651, 120, 30),
                    new Rectangle(680, 605, 120, 30),
                    };
                }
                else if (mode == "Hard")
                {
                    paragraph.sectionPositionBoxes = new Rectangle[]
                    {
                    new Rectangle(40, 605, 120, 30),
                    new Rectangle(100, 651, 120, 30),
                    new Rectangle(200, 605, 120, 30),
                    new Rectangle(260, 651, 120, 30),
                    new Rectangle(360, 605, 120, 30),
                    new Rectangle(520, 605, 120, 30),
                    new Rectangle(600, 651, 120, 30),
                    new Rectangle(680, 605, 120, 30),
                    new Rectangle(760, 651, 120, 30),
                    new Rectangle(840, 605, 120, 30),
                    };
                }
            }
        }

        /// <summary>
        /// Opens each of the nine CV files, parses it, builds its list, prepares it with its
        /// difficulty name and closes the stream. It runs on every frame of the main menu, so every
        /// list, with each section's lines, slots and colours, is rebuilt there.
        /// </summary>
        public void LoadXML()
        {
            // TitleContainer.OpenStream reads the file relative to the game's folder.
            Stream easy1 = TitleContainer.OpenStream("Content\\easymode1.xml");
            doc1 = XDocument.Load(easy1);
            easy1Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc1, ref easy1Paragraphs);
            SetUpParagraphs(ref easy1Paragraphs, easy);
            easy1.Close();

            Stream easy2 = TitleContainer.OpenStream("Content\\easymode2.xml");
            doc2 = XDocument.Load(easy2);
            easy2Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc2, ref easy2Paragraphs);
            SetUpParagraphs(ref easy2Paragraphs, easy);
            easy2.Close();

            Stream easy3 = TitleContainer.OpenStream("Content\\easymode3.xml");
            doc3 = XDocument.Load(easy3);
            easy3Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc3, ref easy3Paragraphs);
            SetUpParagraphs(ref easy3Paragraphs, easy);
            easy3.Close();

            Stream intermediate1 = TitleContainer.OpenStream("Content\\intermediatemode1.xml");
            doc4 = XDocument.Load(intermediate1);
            intermediate1Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc4, ref intermediate1Paragraphs);
            SetUpParagraphs(ref intermediate1Paragraphs, intermediate);
            intermediate1.Close();

            Stream intermediate2 = TitleContainer.OpenStream("Content\\intermediatemode2.xml");
            doc5 = XDocument.Load(intermediate2);
            intermediate2Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc5, ref intermediate2Paragraphs);
            SetUpParagraphs(ref intermediate2Paragraphs, intermediate);
            intermediate2.Close();

            Stream intermediate3 = TitleContainer.OpenStream("Content\\intermediatemode3.xml");
            doc6 = XDocument.Load(intermediate3);
            intermediate3Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc6, ref intermediate3Paragraphs);
            SetUpParagraphs(ref intermediate3Paragraphs, intermediate);
            intermediate3.Close();

            Stream hard1 = TitleContainer.OpenStream("Content\\hardmode1.xml");
            doc7 = XDocument.Load(hard1);
            hard1Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc7, ref hard1Paragraphs);
            SetUpParagraphs(ref hard1Paragraphs, hard);
            hard1.Close();

            Stream hard2 = TitleContainer.OpenStream("Content\\hardmode2.xml");
            doc8 = XDocument.Load(hard2);
            hard2Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc8, ref hard2Paragraphs);
            SetUpParagraphs(ref hard2Paragraphs, hard);
            hard2.Close();

            Stream hard3 = TitleContainer.OpenStream("Content\\hardmode3.xml");
            doc9 = XDocument.Load(hard3);
            hard3Paragraphs = new List<Paragraph>();
            LoadParagraphs(doc9, ref hard3Paragraphs);
            SetUpParagraphs(ref hard3Paragraphs, hard);
            hard3.Close();
        }

        /// <summary>
        /// Returns the last slot whose word equals word, since the loop does not stop at a match,
        /// or number unchanged if no slot matches. For example, wordArray ["a", "b", "a"] with word
        /// "a" gives 2.
        /// </summary>
        public int FindSectionPositionBox(int number, string word, Paragraph paragraph)
        {
            for (int i = 0; i < paragraph.wordArray.Length; i++)
            {
                if (word == paragraph.wordArray[i])
                {
                    number = i;
                }
            }
            return number;
        }

        /// <summary>
        /// Returns the fixed click box of the slot number, the same rectangles SetUpParagraphs
        /// assigns. Any other number gives a 0 by 0 rectangle, which contains no point.
        /// </summary>
        public Rectangle ReenableSectionPositionBox(int number)
        {
            Rectangle emptyBox = new Rectangle(0, 0, 0, 0);
            switch (number)
            {
                case 0:
                    emptyBox = new Rectangle(40, 605, 120, 30);
                    return emptyBox;
                case 1:
                    emptyBox = new Rectangle(100, 651, 120, 30);
                    return emptyBox;
                case 2:
                    emptyBox = new Rectangle(200, 605, 120, 30);
                    return emptyBox;
                case 3:
                    emptyBox = new Rectangle(260, 651, 120, 30);
                    return emptyBox;
                case 4:
                    emptyBox = new Rectangle(360, 605, 120, 30);
                    return emptyBox;
                case 5:
                    emptyBox = new Rectangle(520, 605, 120, 30);
                    return emptyBox;
                case 6:
                    emptyBox = new Rectangle(600, 651, 120, 30);
                    return emptyBox;
                case 7:
                    emptyBox = new Rectangle(680, 605, 120, 30);
                    return emptyBox;
                case 8:
                    emptyBox = new Rectangle(760, 651, 120, 30);
                    return emptyBox;
                case 9:
                    emptyBox = new Rectangle(840, 605, 120, 30);
                    return emptyBox;
                default:
                    return emptyBox;
            }
        }
    }
}
