using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyCV.Tests
{
    /// <summary>
    /// Game1 as the program runs it, plus a frame counter and a queue of reads that run on the
    /// game's own thread right after a frame has been drawn.
    /// </summary>
    public class TestGame : Game1
    {
        public int Frames;
        public readonly ConcurrentQueue<Action> AfterDraw = new ConcurrentQueue<Action>();

        protected override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            Action action;
            while (AfterDraw.TryDequeue(out action))
            {
                action();
            }
            Interlocked.Increment(ref Frames);
        }
    }

    /// <summary>
    /// Runs one real game at a time on one dedicated thread (MonoGame binds to the first thread
    /// that runs a game) and drives it with real clicks through xdotool.
    /// </summary>
    public class GameDriver
    {
        static readonly BlockingCollection<Action> gameThreadWork = new BlockingCollection<Action>();
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);
        // Every game is kept from the finalizers, which would tear down their windows and GL
        // contexts under the next game.
        static readonly List<TestGame> keptGames = new List<TestGame>();

        static GameDriver()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action work in gameThreadWork.GetConsumingEnumerable())
                {
                    work();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        readonly TestGame game;
        readonly ManualResetEventSlim ended;
        Exception failure;

        GameDriver(TestGame game, ManualResetEventSlim ended)
        {
            this.game = game;
            this.ended = ended;
        }

        /// <summary>
        /// Starts a new game, waits for its first frames, runs the script, then exits the game
        /// and waits for Run to return.
        /// </summary>
        public static void Play(Action<GameDriver> script)
        {
            GameDriver driver = null;
            ManualResetEventSlim created = new ManualResetEventSlim();
            ManualResetEventSlim ended = new ManualResetEventSlim();
            Exception failure = null;
            gameThreadWork.Add(() =>
            {
                try
                {
                    driver = new GameDriver(new TestGame(), ended);
                    keptGames.Add(driver.game);
                    created.Set();
                    driver.game.Run();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    if (driver != null)
                    {
                        driver.failure = failure;
                    }
                    created.Set();
                    ended.Set();
                }
            });
            Assert.True(created.Wait(Patience), "the game was not created");
            if (failure != null)
            {
                throw new Exception("the game failed", failure);
            }
            try
            {
                driver.WaitFrames(3);
                script(driver);
            }
            finally
            {
                driver.game.AfterDraw.Enqueue(() => driver.game.Exit());
                Assert.True(ended.Wait(Patience), "the game did not exit");
            }
            if (failure != null)
            {
                throw new Exception("the game failed", failure);
            }
        }

        public void WaitFrames(int count)
        {
            int target = Volatile.Read(ref game.Frames) + count;
            Stopwatch watch = Stopwatch.StartNew();
            while (Volatile.Read(ref game.Frames) < target)
            {
                if (ended.IsSet)
                {
                    throw new Exception("the game stopped", failure);
                }
                Assert.True(watch.Elapsed < Patience, "the game stopped drawing frames");
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Runs read on the game thread after the next frame is drawn and returns what it gave.
        /// </summary>
        public T Read<T>(Func<TestGame, T> read)
        {
            T result = default(T);
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            game.AfterDraw.Enqueue(() =>
            {
                try
                {
                    result = read(game);
                }
                catch (Exception e)
                {
                    error = e;
                }
                done.Set();
            });
            while (!done.Wait(10))
            {
                if (ended.IsSet)
                {
                    throw new Exception("the game stopped", failure);
                }
            }
            if (error != null)
            {
                throw new Exception("reading the game failed", error);
            }
            return result;
        }

        /// <summary>
        /// A private field of Game1, read on the game thread.
        /// </summary>
        public T Get<T>(string field)
        {
            return Read(g => (T)Field(field).GetValue(g));
        }

        static FieldInfo Field(string name)
        {
            FieldInfo field = typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(field != null, "Game1 has no field " + name);
            return field;
        }

        public Paragraph Section
        {
            get { return Get<Paragraph>("paragraph"); }
        }

        /// <summary>
        /// Presses the left button at (x, y) in window coordinates, holds it for two frames and
        /// releases it for two more.
        /// </summary>
        public void Click(int x, int y)
        {
            Rectangle window = Read(g => g.Window.ClientBounds);
            Xdotool("mousemove", (window.X + x).ToString(), (window.Y + y).ToString(), "mousedown", "1");
            WaitFrames(2);
            Xdotool("mouseup", "1");
            WaitFrames(2);
        }

        public void Click(Rectangle area)
        {
            Click(area.Center.X, area.Center.Y);
        }

        static void Xdotool(params string[] arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo("xdotool");
            foreach (string argument in arguments)
            {
                startInfo.ArgumentList.Add(argument);
            }
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        // The buttons where Draw puts them.
        public static readonly Rectangle StartButton = new Rectangle(342, 300, 300, 50);
        public static readonly Rectangle InstructionsButton = new Rectangle(342, 400, 300, 50);
        public static readonly Rectangle AboutButton = new Rectangle(342, 500, 300, 50);
        public static readonly Rectangle CreditsButton = new Rectangle(342, 600, 300, 50);
        public static readonly Rectangle PageHome = new Rectangle(900, 650, 50, 50);
        public static readonly Rectangle AboutArrow = new Rectangle(800, 650, 50, 50);
        public static readonly Rectangle[] Difficulties = { new Rectangle(380, 200, 240, 80), new Rectangle(380, 350, 240, 80), new Rectangle(380, 500, 240, 80) };
        public static readonly Rectangle[] Cvs = { new Rectangle(70, 300, 240, 80), new Rectangle(380, 300, 240, 80), new Rectangle(690, 300, 240, 80) };
        public static readonly Rectangle RightArrow = new Rectangle(925, 650, 50, 50);
        public static readonly Rectangle LeftArrow = new Rectangle(25, 650, 50, 50);
        public static readonly Rectangle GameHome = new Rectangle(425, 650, 50, 50);
        public static readonly Rectangle HelpButton = new Rectangle(525, 650, 50, 50);

        /// <summary>
        /// From the menu: Start, the difficulty (0 Easy, 1 Intermediate, 2 Hard), then the CV (0-2).
        /// </summary>
        public void OpenCv(int difficulty, int cv)
        {
            Click(StartButton);
            Click(Difficulties[difficulty]);
            Click(Cvs[cv]);
        }

        /// <summary>
        /// The missing word that fills blank line i of the section.
        /// </summary>
        public static string RightWord(Paragraph section, int i)
        {
            Lines line = section.linesArray[i];
            return section.missingWordsArray.Single(w => line.line.Replace("_____", w) == line.originalLine);
        }

        /// <summary>
        /// Selects word in the answer row, then clicks blank line i.
        /// </summary>
        public void Place(string word, int i)
        {
            Paragraph section = Section;
            Click(section.sectionPositionBoxes[Array.IndexOf(section.wordArray, word)]);
            Click(section.underscorePositions[i]);
        }

        /// <summary>
        /// Fills every blank of the current section with its right word.
        /// </summary>
        public void FillSection()
        {
            Paragraph section = Section;
            for (int i = 0; i < section.linesArray.Length; i++)
            {
                Place(RightWord(section, i), i);
            }
        }

        /// <summary>
        /// Fills and passes every section of the open CV, ending on the feedback screen.
        /// </summary>
        public void FinishCv()
        {
            int sections = Get<List<Paragraph>>("paragraphs").Count;
            for (int s = 0; s < sections; s++)
            {
                FillSection();
                Click(RightArrow);
                Assert.Equal(Math.Min(s + 1, sections - 1), Get<int>("itemIndex"));
            }
            Assert.True(Get<bool>("cvCompleted"));
        }

        /// <summary>
        /// The pixels of the area in the last frame.
        /// </summary>
        public Color[] Pixels(Rectangle area)
        {
            return Read(g =>
            {
                Color[] pixels = new Color[area.Width * area.Height];
                g.GraphicsDevice.GetBackBufferData(area, pixels, 0, pixels.Length);
                return pixels;
            });
        }

        /// <summary>
        /// Whether any dark pixel is drawn in the area of the last frame.
        /// </summary>
        public bool HasInk(Rectangle area)
        {
            return Pixels(area).Any(p => p.R < 100 && p.G < 100 && p.B < 100);
        }
    }
}
