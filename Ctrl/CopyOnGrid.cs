/*
 * Gives Janus GridEX grids a Ctrl+C that puts the current cell's formatted text on the clipboard.
 */
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace Ctrl
{
    /// <summary>Ctrl+C on a grid copies the text of its current cell.</summary>
    public static class CopyOnGrid
    {
        public static void SetCopyOnGrid(GridEX grid)
        {
            grid.KeyDown += (s, e) =>
            {
                if (!e.Control || e.KeyCode != Keys.C || grid.CurrentCell == null) return;
                string text = (grid.CurrentCell.FormattedValue ?? "").ToString();
                // Empty text leaves the clipboard untouched, yet the key is still marked handled.
                if (text != "") Clipboard.SetText(text);
                e.Handled = true;
            };
        }

        public static void SetCopyOnGrid(GridEX[] grids)
        {
            foreach (GridEX grid in grids) SetCopyOnGrid(grid);
        }
    }
}
