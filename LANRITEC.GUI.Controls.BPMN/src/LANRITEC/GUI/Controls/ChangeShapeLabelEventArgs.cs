/*
 * Carries a shape id and label text to label-change handlers, which may rewrite the text;
 * assigning null through ShapeText stores an empty string.
 */
using System;

namespace LANRITEC.GUI.Controls
{
    public class ChangeShapeLabelEventArgs : EventArgs
    {
        private int shapeId;
        private string text;

        public ChangeShapeLabelEventArgs(int shapeId, string text)
        {
            this.shapeId = shapeId;
            this.text = text;
        }

        public int ShapeId => shapeId;

        public string ShapeText
        {
            get => text;
            set => text = value ?? string.Empty;
        }
    }
}
