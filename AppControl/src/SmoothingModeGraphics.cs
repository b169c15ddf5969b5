/*
 * Switches a Graphics to anti-aliased drawing while the object lives; Dispose puts the previous
 * smoothing mode back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppControl
{
    public class SmoothingModeGraphics : IDisposable
    {
        private readonly Graphics _graphics;
        private readonly SmoothingMode _old;

        public SmoothingModeGraphics(Graphics graphics)
        {
            _graphics = graphics;
            _old = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }

        public void Dispose()
        {
            _graphics.SmoothingMode = _old;
        }
    }
}
