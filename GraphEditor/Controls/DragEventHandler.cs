namespace GraphEditor.Controls;

public delegate void DragEventHandler(object sender, DragEventArgs e);
