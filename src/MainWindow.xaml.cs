/*
 * Runs a match-three game on an 8 by 8 grid of Jewel controls that never move; only colour values
 * are copied between cells. A file picked in the new-game dialog fills the board and one colour
 * queue per column. Clicking two neighbouring cells swaps them. Then processTriples flags each
 * line of three, and remove fades those cells and drops colours from above and from the queues,
 * repeating until no line is left. While storyboards run, awaited through StoryBoardAsync, the
 * animating flag blocks input. Afterwards getPossibleMoves either feeds drawHints or ends the
 * game.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace InteractiveJewels
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Indexed [column, row]: the first index sets Canvas.Left and X, and the second sets
        /// Canvas.Top and Y, so jewels[x, y] is the cell x across and y down.
        /// </summary>
        Jewel[,] jewels = new Jewel[8,8];

        /// <summary>
        /// Holds one line of digit characters per column, read from the file. currpos holds the
        /// index of the next character to drop into that column, and it wraps to 0 at the end of
        /// the line.
        /// </summary>
        string[] stacks = new string[8];
        int[] currpos = new int[8];

        bool inGame = false;
        /// <summary>
        /// True from the first swap of a move until the cascade ends; clicks and new games are
        /// ignored meanwhile.
        /// </summary>
        bool animating = false;
        /// <summary>
        /// One preview per column, showing the colour that the next gap in that column will
        /// receive.
        /// </summary>
        Jewel[] nextUpJewels = new Jewel[8];
        Jewel selectedJewel = null;

        int totalScore = 0;

        public MainWindow()
        {
            InitializeComponent();
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    Jewel jewel = new Jewel();
                    // Each cell is 500 canvas units square; the Viewbox in the XAML scales the
                    // canvas down to fit.
                    Canvas.SetLeft(jewel, 500 * i);
                    Canvas.SetTop(jewel, 500 * j);
                    jewel.X = i;
                    jewel.Y = j;
                    MainCanvas.Children.Add(jewel);
                    jewels[i, j] = jewel;
                }
                Jewel nextUpJewel = new Jewel();
                Canvas.SetLeft(nextUpJewel, 500 * i);
                NextUpCanvas.Children.Add(nextUpJewel);
                nextUpJewel.Opacity = 1;
                nextUpJewels[i] = nextUpJewel;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A running cascade would go on with the new board and score, so a new game waits
            // for it.
            if (animating) return;
            NewGame ng = new NewGame();
            if (ng.ShowDialog() == true)
            {
                // File format: 8 lines of 8 digits for the board, then 8 lines of column queues. A
                // short line or missing line throws here; the board is then partly loaded, so play
                // stops until a good file is loaded.
                try
                {
                    using (StreamReader reader = new StreamReader(ng.fileName.Text))
                    {
                        for (int y = 0; y < 8; y++)
                        {
                            string line = reader.ReadLine();
                            for (int x = 0; x < 8; x++)
                            {
                                // Subtracting '0' turns a digit character into a colour index. A
                                // character outside '0' to '6' makes the Jewel setter throw, and
                                // the catch below reports it.
                                jewels[x, y].JewelColor = line[x] - '0';
                            }
                        }
                        for (int y = 0; y < 8; y++)
                        {
                            stacks[y] = reader.ReadLine();
                            currpos[y] = 0;
                            // The preview starts at the first queued colour, matching currpos 0.
                            nextUpJewels[y].JewelColor = stacks[y][0] - '0';
                        }
                    }
                }
                catch (Exception ex)
                {
                    inGame = false;
                    MessageBox.Show("Soubor nelze načíst: " + ex.Message);
                    return;
                }
                if (selectedJewel != null)
                {
                    // A selection from the old game is dropped, and every cell is clickable again.
                    selectedJewel.IsSelected = false;
                    selectedJewel = null;
                    for (int x = 0; x < 8; x++)
                    {
                        for (int y = 0; y < 8; y++)
                        {
                            jewels[x, y].IsReachable = true;
                        }
                    }
                }
                totalScore = 0;
                txtScore.Text = "Skóre: 0";
                inGame = true;
                GameOver.Visibility = Visibility.Hidden;
                // A loaded board with no possible swap ends the game at once.
                var moves = getPossibleMoves();
                if (moves.Count == 0)
                {
                    GameOver.Visibility = Visibility.Visible;
                    inGame = false;
                }
                else
                {
                    drawHints(moves);
                }
            }
        }
        /// <summary>
        /// Handles a click on a cell in two steps. The first click selects a reachable cell and
        /// narrows reachability to it and its four neighbours. The second click can then only hit
        /// the same cell, which cancels, or a neighbour, which starts the move.
        /// </summary>
        private async void MainCanvas_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (inGame && e.Source is Jewel && !animating)
            {
                Jewel jew = (Jewel)e.Source;
                if (!jew.IsReachable) return;
                if (selectedJewel == null)
                {
                    jew.IsSelected = true;
                    selectedJewel = jew;
                    for (int x = 0; x < 8; x++)
                    {
                        for (int y = 0; y < 8; y++)
                        {
                            jewels[x, y].IsReachable = false;
                        }
                    }
                    jew.IsReachable = true;
                    if (jew.X > 0) jewels[jew.X - 1, jew.Y].IsReachable = true;
                    if (jew.X < 7) jewels[jew.X + 1, jew.Y].IsReachable = true;
                    if (jew.Y > 0) jewels[jew.X, jew.Y - 1].IsReachable = true;
                    if (jew.Y < 7) jewels[jew.X, jew.Y + 1].IsReachable = true;
                }
                else
                {
                    if (selectedJewel == jew)
                    {
                        for (int x = 0; x < 8; x++)
                        {
                            for (int y = 0; y < 8; y++)
                            {
                                jewels[x, y].IsReachable = true;
                            }
                        }
                        selectedJewel = null;
                        jew.IsSelected = false;
                        return;
                    }
                    // Set before the first await, so clicks that arrive while the storyboards run
                    // are dropped by the check above.
                    animating = true;
                    for (int i = 0; i < 8; i++)
                    {
                        // The previews are dimmed because the queues advance during the cascade;
                        // they are refreshed from currpos once it ends.
                        nextUpJewels[i].Opacity = 0.4;
                    }
                    HintsCanvas.Children.Clear();
                    for (int x = 0; x < 8; x++)
                    {
                        for (int y = 0; y < 8; y++)
                        {
                            jewels[x, y].IsReachable = true;
                        }
                    }
                    selectedJewel.IsSelected = false;
                    await swap(jew, selectedJewel);
                    // processTriples only flags cells and adds 3 per matching position, so a score
                    // of 0 means nothing was flagged. The second swap then restores both colours
                    // with no flags left over.
                    int score = processTriples();
                    if (score == 0)
                    {
                        await swap(jew, selectedJewel);
                    }
                    else
                    {
                        totalScore += score;
                        txtScore.Text = "Skóre: " + totalScore;
                        await remove();
                        // Each remove can line up new triples from fallen or queued colours, so
                        // the board is scanned again until a pass finds none. Every pass adds to
                        // the score.
                        while ((score = processTriples()) > 0)
                        {
                            totalScore += score;
                            txtScore.Text = "Skóre: " + totalScore;
                            await remove();
                        }
                    }
                    var moves = getPossibleMoves();
                    if (moves.Count == 0)
                    {
                        GameOver.Visibility = Visibility.Visible;
                        inGame = false;
                    }
                    else
                    {
                        drawHints(moves);
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        // currpos[i] already points at the next character, so the preview shows
                        // what the next gap in column i will get.
                        nextUpJewels[i].JewelColor = stacks[i][currpos[i]] - '0';
                        nextUpJewels[i].Opacity = 1;
                    }
                    selectedJewel = null;
                    animating = false;
                }
            }
        }
        /// <summary>
        /// Builds a move as two cells, with X the first array index and Y the second, as drawHints
        /// expects.
        /// </summary>
        Tuple<Point, Point> pointTuple(int x1, int y1, int x2, int y2)
        {
            return new Tuple<Point, Point>(new Point(x1, y1), new Point(x2, y2));
        }
        /// <summary>
        /// Returns each swap that would complete a line of three, as pairs of cells. It checks the
        /// gap before and after each pair, with the cell beyond the gap or a cell next to it, also
        /// for a pair at the end of a line, and a gap between two equal cells. The same swap can
        /// appear more than once.
        /// </summary>
        List<Tuple<Point, Point>> getPossibleMoves()
        {
            var result = new List<Tuple<Point, Point>>();
            // Column-wise
            for (int x = 0; x < 8; x++)
            {
                // This loop fixes the second index at x and walks jewels[y, x] along one
                // horizontal line. last is the length of the current run and lastvalue is its
                // colour.
                int last = 1;
                int lastvalue = jewels[0, x].JewelColor;
                for (int y = 1; y <= 8; y++)
                {
                    // y == 8 ends a run that reaches the line's last cell.
                    if (y < 8 && jewels[y, x].JewelColor == lastvalue)
                    {
                        last++;
                    }
                    else
                    {
                        // For a pair ending at y - 1, the gaps beside it are y - 3 and y. A match
                        // is possible when the cell beyond a gap, or the cell beside a gap in the
                        // line above or below, has the run's colour. For example, a pair at 6 and
                        // 7 with the same colour at 4 is seen when y reaches 8, and the swap of 4
                        // and 5 is added.
                        if (last >= 2)
                        {
                            if (y - 1 >= 3 && jewels[y - 1 - 3, x].JewelColor == lastvalue)
                                result.Add(pointTuple(y - 1 - 3, x, y - 1 - 2, x));
                            if (y - 1 >= 2)
                            {
                                if (x >= 1 && jewels[y - 1 - 2, x - 1].JewelColor == lastvalue)
                                    result.Add(pointTuple(y - 1 - 2, x - 1, y - 1 - 2, x));
                                if (x <= 6 && jewels[y - 1 - 2, x + 1].JewelColor == lastvalue)
                                    result.Add(pointTuple(y - 1 - 2, x + 1, y - 1 - 2, x));
                            }
                            if (y - 1 <= 6)
                            {
                                if (x >= 1 && jewels[y - 1 + 1, x - 1].JewelColor == lastvalue)
                                    result.Add(pointTuple(y - 1 + 1, x, y - 1 + 1, x - 1));
                                if (x <= 6 && jewels[y - 1 + 1, x + 1].JewelColor == lastvalue)
                                    result.Add(pointTuple(y - 1 + 1, x, y - 1 + 1, x + 1));
                            }
                            if (y - 1 <= 5 && jewels[y - 1 + 2, x].JewelColor == lastvalue)
                                result.Add(pointTuple(y - 1 + 1, x, y - 1 + 2, x));
                        }
                        // At y == 8 there is no next cell to start a new run from, and jewels[8,
                        // x] would be out of range.
                        if (y == 8) break;
                        last = 1;
                        lastvalue = jewels[y, x].JewelColor;
                    }
                    // Apart from runs, two equal cells at y - 1 and y + 1 leave a gap at y. A cell
                    // of that colour beside the gap, in the line above or below, can fill it.
                    if (y >= 1 && y <= 6 && jewels[y - 1, x].JewelColor == jewels[y + 1, x].JewelColor)
                    {
                        if (x >= 1 && jewels[y, x - 1].JewelColor == jewels[y - 1, x].JewelColor)
                            result.Add(pointTuple(y, x - 1, y, x));
                        if (x <= 6 && jewels[y, x + 1].JewelColor == jewels[y - 1, x].JewelColor)
                            result.Add(pointTuple(y, x + 1, y, x));
                    }
                }
            }
            // Row-wise
            for (int y = 0; y < 8; y++)
            {
                // The same scan turned the other way: y fixes the first index and x walks down one
                // vertical line, with the neighbouring lines at y - 1 and y + 1.
                int last = 1;
                int lastvalue = jewels[y, 0].JewelColor;
                for (int x = 1; x <= 8; x++)
                {
                    // x == 8 ends a run that reaches the line's last cell.
                    if (x < 8 && jewels[y, x].JewelColor == lastvalue)
                    {
                        last++;
                    }
                    else
                    {
                        if (last >= 2)
                        {
                            if (x - 1 >= 3 && jewels[y, x - 1 - 3].JewelColor == lastvalue)
                                result.Add(pointTuple(y, x - 1 - 3, y, x - 1 - 2));
                            if (x - 1 >= 2)
                            {
                                if (y >= 1 && jewels[y - 1, x - 1 - 2].JewelColor == lastvalue)
                                    result.Add(pointTuple(y - 1, x - 1 - 2, y, x - 1 - 2));
                                if (y <= 6 && jewels[y + 1, x - 1 - 2].JewelColor == lastvalue)
                                    result.Add(pointTuple(y + 1, x - 1 - 2, y, x - 1 - 2));
                            }
                            if (x - 1 <= 6)
                            {
                                if (y >= 1 && jewels[y - 1, x - 1 + 1].JewelColor == lastvalue)
                                    result.Add(pointTuple(y, x - 1 + 1, y - 1, x - 1 + 1));
                                if (y <= 6 && jewels[y + 1, x - 1 + 1].JewelColor == lastvalue)
                                    result.Add(pointTuple(y, x - 1 + 1, y + 1, x - 1 + 1));
                            }
                            if (x - 1 <= 5 && jewels[y, x - 1 + 2].JewelColor == lastvalue)
                                result.Add(pointTuple(y, x - 1 + 1, y, x - 1 + 2));
                        }
                        if (x == 8) break;
                        last = 1;
                        lastvalue = jewels[y, x].JewelColor;
                    }
                    if (x >= 1 && x <= 6 && jewels[y, x - 1].JewelColor == jewels[y, x + 1].JewelColor)
                    {
                        if (y >= 1 && jewels[y - 1, x].JewelColor == jewels[y, x - 1].JewelColor)
                            result.Add(pointTuple(y - 1, x, y, x));
                        if (y <= 6 && jewels[y + 1, x].JewelColor == jewels[y, x - 1].JewelColor)
                            result.Add(pointTuple(y + 1, x, y, x));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Animates each jewel to the other's place and then exchanges their colours. With
        /// FillBehavior.Stop, both controls snap back to their own cells when the storyboard ends,
        /// so the grid keeps its fixed layout and only the colours have moved. Exchanging the
        /// colours before the animation would show them sliding the wrong way.
        /// </summary>
        private async Task swap(Jewel jew1, Jewel jew2)
        {
            TimeSpan duration = TimeSpan.FromMilliseconds(300);
            Storyboard sb = new Storyboard();
            sb.Duration = duration;
            sb.FillBehavior = FillBehavior.Stop;
            DoubleAnimation anim1 = new DoubleAnimation();
            anim1.To = Canvas.GetLeft(jew1);
            anim1.Duration = duration;
            Storyboard.SetTargetProperty(anim1, new PropertyPath("(Canvas.Left)"));
            Storyboard.SetTarget(anim1, jew2);
            DoubleAnimation anim2 = new DoubleAnimation();
            anim2.To = Canvas.GetTop(jew1);
            anim2.Duration = duration;
            Storyboard.SetTargetProperty(anim2, new PropertyPath("(Canvas.Top)"));
            Storyboard.SetTarget(anim2, jew2);
            DoubleAnimation anim3 = new DoubleAnimation();
            anim3.To = Canvas.GetLeft(jew2);
            anim3.Duration = duration;
            Storyboard.SetTargetProperty(anim3, new PropertyPath("(Canvas.Left)"));
            Storyboard.SetTarget(anim3, jew1);
            DoubleAnimation anim4 = new DoubleAnimation();
            anim4.To = Canvas.GetTop(jew2);
            anim4.Duration = duration;
            Storyboard.SetTargetProperty(anim4, new PropertyPath("(Canvas.Top)"));
            Storyboard.SetTarget(anim4, jew1);
            sb.Children.Add(anim1);
            sb.Children.Add(anim2);
            sb.Children.Add(anim3);
            sb.Children.Add(anim4);
            await StoryBoardAsync(sb);
            int tmp = jew1.JewelColor;
            jew1.JewelColor = jew2.JewelColor;
            jew2.JewelColor = tmp;
        }

        /// <summary>
        /// Places one arrow control per move on the line between its two cells. Cells in the same
        /// column get a VerticalSwap at the lower cell's top edge; other pairs get a HorizontalSwap
        /// at the right cell's left edge. For example, cells (3, 4) and (3, 5) give Left 3 * 500 +
        /// 175 = 1675 and Top 5 * 500 - 75 = 2425.
        /// </summary>
        private void drawHints(List<Tuple<Point, Point>> hints)
        {
            HintsCanvas.Children.Clear();
            foreach (var hint in hints)
            {
                UserControl uc;
                if (hint.Item1.X == hint.Item2.X)
                {
                    uc = new VerticalSwap();
                    Canvas.SetLeft(uc, Math.Max(hint.Item1.X, hint.Item2.X) * 500 + 175);
                    Canvas.SetTop(uc, Math.Max(hint.Item1.Y, hint.Item2.Y) * 500 - 75);

                }
                else
                {
                    uc = new HorizontalSwap();
                    Canvas.SetLeft(uc, Math.Max(hint.Item1.X, hint.Item2.X) * 500 - 75);
                    Canvas.SetTop(uc, Math.Max(hint.Item1.Y, hint.Item2.Y) * 500 + 175);
                }
                HintsCanvas.Children.Add(uc);
            }
        }
        /// <summary>
        /// Plays two stages for the cells that processTriples flagged. First comes a 200 ms fade.
        /// Then a fall fills each flagged cell from the nearest unflagged cell above it or from the
        /// column's queue. Finally every flag is cleared, so the next processTriples starts with no
        /// flags set.
        /// </summary>
        private async Task remove()
        {
            // Remove
            Storyboard disappearsb = new Storyboard();
            // Stop drops the fade once it completes, so the cells are visible again for the fall,
            // which sets their new colours right after.
            disappearsb.FillBehavior = FillBehavior.Stop;
            for (int i = 0; i < 8; i++)
            {
                for (int j = 7; j >= 0; j--)
                {
                    if (jewels[i, j].IsRemoved)
                    {
                        DoubleAnimation anim = new DoubleAnimation();
                        anim.To = 0;
                        anim.Duration = TimeSpan.FromMilliseconds(200);
                        Storyboard.SetTargetProperty(anim, new PropertyPath("Opacity"));
                        Storyboard.SetTarget(anim, jewels[i, j]);
                        disappearsb.Children.Add(anim);
                    }
                }
            }
            await StoryBoardAsync(disappearsb);
            // Fall
            int duration = 200;
            int maxfall = 0;
            Storyboard fallsb = new Storyboard();
            fallsb.FillBehavior = FillBehavior.Stop;
            for (int i = 0; i < 8; i++)
            {
                // Counts the new colours taken from the queue in this column, so each one starts
                // one cell higher above the board.
                int fallOffset = 0;
                // Scanning from the bottom up, a flagged cell takes the colour of the nearest
                // unflagged cell above it, and that cell is then flagged itself. This passes the
                // gap upward until the top cells are fed from the queue.
                for (int j = 7; j >= 0; j--)
                {
                    if (jewels[i, j].IsRemoved)
                    {
                        for (int x = j - 1; x >= -1; x--)
                        {
                            if (x == -1)
                            {
                                // set new color
                                jewels[i, j].JewelColor = stacks[i][currpos[i]] - '0';
                                currpos[i]++;
                                // The queue is circular: after its last character, the column
                                // starts again from its first.
                                if (currpos[i] >= stacks[i].Length) currpos[i] = 0;
                                // fallHeight is the number of rows travelled, from row -fallOffset
                                // to row Y. For example, with rows 5 to 7 flagged, rows 7 to 3
                                // take colours from rows 4 to 0. Rows 2, 1 and 0 then get queue
                                // colours starting at -500, -1000 and -1500, each falling 3 rows
                                // in 600 ms.
                                int fallHeight = jewels[i, j].Y + (++fallOffset);
                                if (fallHeight > maxfall) maxfall = fallHeight;
                                DoubleAnimation anim = new DoubleAnimation();
                                anim.From = -500 * fallOffset;
                                anim.To = Canvas.GetTop(jewels[i, j]);
                                anim.Duration = TimeSpan.FromMilliseconds(fallHeight * duration);
                                Storyboard.SetTargetProperty(anim, new PropertyPath("(Canvas.Top)"));
                                Storyboard.SetTarget(anim, jewels[i, j]);
                                fallsb.Children.Add(anim);
                                break;
                            }
                            if (!jewels[i, x].IsRemoved)
                            {
                                jewels[i, j].JewelColor = jewels[i, x].JewelColor;
                                int fallHeight = jewels[i, j].Y - jewels[i, x].Y;
                                if (fallHeight > maxfall) maxfall = fallHeight;
                                DoubleAnimation anim = new DoubleAnimation();
                                anim.From = Canvas.GetTop(jewels[i, x]);
                                anim.To = Canvas.GetTop(jewels[i, j]);
                                anim.Duration = TimeSpan.FromMilliseconds(fallHeight * duration);
                                Storyboard.SetTargetProperty(anim, new PropertyPath("(Canvas.Top)"));
                                Storyboard.SetTarget(anim, jewels[i, j]);
                                fallsb.Children.Add(anim);
                                jewels[i, x].IsRemoved = true;
                                break;
                            }
                        }
                    }
                }
            }
            // The storyboard lasts as long as the longest fall, so its Completed event waits for
            // the last cell to land.
            fallsb.Duration = TimeSpan.FromMilliseconds(duration * maxfall);
            await StoryBoardAsync(fallsb);
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    jewels[i, j].IsRemoved = false;
                }
            }
        }
        /// <summary>
        /// Flags each cell that is part of a horizontal or vertical line of three or more, and adds
        /// 3 for every position where a run reaches length 3. Runs of 3, 4 and 5 therefore score 3,
        /// 6 and 9, and a cell in two lines scores in both. It only sets IsRemoved and relies on
        /// remove to clear it.
        /// </summary>
        private int processTriples()
        {
            int score = 0;
            for (int x = 0; x < 8; x++)
            {
                int last = 1;
                int lastvalue = jewels[0, x].JewelColor;
                for (int y = 1; y < 8; y++)
                {
                    if (jewels[y, x].JewelColor == lastvalue)
                    {
                        last++;
                    }
                    else
                    {
                        last = 1;
                        lastvalue = jewels[y, x].JewelColor;
                    }
                    if (last >= 3)
                    {
                        score += 3;
                        // Flagging the last three cells at every step covers a longer run: a run
                        // from 2 to 5 flags 2 to 4, then 3 to 5.
                        jewels[y, x].IsRemoved = true;
                        jewels[y - 1, x].IsRemoved = true;
                        jewels[y - 2, x].IsRemoved = true;
                    }
                }
            }
            for (int y = 0; y < 8; y++)
            {
                int last = 1;
                int lastvalue = jewels[y, 0].JewelColor;
                for (int x = 1; x < 8; x++)
                {
                    if (jewels[y, x].JewelColor == lastvalue)
                    {
                        last++;
                    }
                    else
                    {
                        last = 1;
                        lastvalue = jewels[y, x].JewelColor;
                    }
                    if (last >= 3)
                    {
                        score += 3;
                        jewels[y, x].IsRemoved = true;
                        jewels[y, x - 1].IsRemoved = true;
                        jewels[y, x - 2].IsRemoved = true;
                    }
                }
            }
            return score;
        }
        /// <summary>
        /// Turns a storyboard's Completed event into a Task, so the game code can await animations
        /// in order on the UI thread. The handler removes itself before completing, so a later
        /// Begin of the same storyboard does not call SetResult a second time, which would throw.
        /// </summary>
        public static Task StoryBoardAsync(Storyboard storyboard)
        {
            var tcs = new TaskCompletionSource<bool>();

            // A null storyboard gives a faulted Task instead of a thrown exception, so the error
            // surfaces where the Task is awaited.
            if (storyboard == null)
                tcs.SetException(new ArgumentNullException());
            else
            {
                EventHandler onComplete = null;
                onComplete = (s, e) =>
                {
                    storyboard.Completed -= onComplete;
                    tcs.SetResult(true);
                };
                storyboard.Completed += onComplete;
                storyboard.Begin();
            }

            return tcs.Task;
        }

        /// <summary>
        /// Only the hint layer's visibility changes; hints are still computed and drawn after every
        /// move.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            HintsCanvas.Visibility = Visibility.Visible;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            HintsCanvas.Visibility = Visibility.Hidden;
        }
    }
}
