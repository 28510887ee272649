/*
 * Android Path that also records its move and line calls, so the shape can be turned into a
 * compact string and rebuilt from it. Strings are space-separated sections like M10,20 L30,40.
 * Parsing replays each section through the overridden MoveTo and LineTo, which both draw and
 * record it. Reset clears the record along with the path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Graphics;

namespace EvneNor.AppAndroid.Graphics
{
    public class SVGPath : Path
    {
        /// <summary>
        /// Only MoveTo and LineTo are recorded; other Path calls draw but are lost from Serialize.
        /// </summary>
        private readonly List<IAction> _actions = new List<IAction>();

        public SVGPath(string? path = null)
        {
            if (!string.IsNullOrEmpty(path))
            {
                foreach (var section in path!.Split(' '))
                {
                    var operation = section[0];
                    // The first character is the command and the rest are comma-separated numbers
                    // parsed with invariant culture, matching Serialize's output.
                    var values = section[1..].Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();

                    IAction? action = null;

                    switch (operation)
                    {
                        case 'M':
                            action = new MoveToAction(values[0], values[1]);
                            break;

                        case 'L':
                            action = new LineToAction(values[0], values[1]);
                            break;
                    }

                    // Commands other than M and L are ignored.
                    if (action != null)
                    {
                        // Perform calls the overridden methods on this instance, so parsed
                        // sections are recorded as well as drawn.
                        action.Perform(this);
                    }
                }
            }
        }

        public string? Serialize()
        {
            // An empty path serializes to null, not an empty string.
            if (_actions.Count == 0)
                return null;

            return string.Join(" ", _actions.Select(a => a.Serialize()));
        }

        public override void Reset()
        {
            _actions.Clear();

            base.Reset();
        }

        public override void LineTo(float x, float y)
        {
            _actions.Add(new LineToAction(x, y));

            base.LineTo(x, y);
        }

        public override void MoveTo(float x, float y)
        {
            _actions.Add(new MoveToAction(x, y));

            base.MoveTo(x, y);
        }

        private interface IAction
        {
            void Perform(Path path);

            string Serialize();
        }

        private class MoveToAction : IAction
        {
            private readonly float x;
            private readonly float y;

            public MoveToAction(float x, float y)
            {
                this.x = x;
                this.y = y;
            }

            public void Perform(Path path)
            {
                path.MoveTo(x, y);
            }

            public string Serialize()
            {
                // Invariant culture keeps the decimal point a period, so the comma stays a value
                // separator.
                return string.Format(CultureInfo.InvariantCulture, "M{0},{1}", x, y);
            }
        }

        private class LineToAction : IAction
        {
            private readonly float x;
            private readonly float y;

            public LineToAction(float x, float y)
            {
                this.x = x;
                this.y = y;
            }

            public void Perform(Path path)
            {
                path.LineTo(x, y);
            }

            public string Serialize()
            {
                return string.Format(CultureInfo.InvariantCulture, "L{0},{1}", x, y);
            }
        }
    }
}
