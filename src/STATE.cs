/// <summary>
/// The game's states, in the order of State_Machine's list of state objects.
/// </summary>
public enum STATE { MENU, SELECTION_LVL, JEU, PAUSE, WIN, CREDIT }
