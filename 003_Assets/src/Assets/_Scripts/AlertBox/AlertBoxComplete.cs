// Answer of an AlertBoxDialog: the index of the button pressed (0 left, 1 right).
public delegate void AlertBoxComplete(int buttonIndex);
