namespace LANRITEC.GUI.Controls
{
    public delegate void LabelChagedEventHandler(object sender, ChangeShapeLabelEventArgs lce);
}
