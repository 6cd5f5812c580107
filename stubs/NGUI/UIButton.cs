// Stand-in for NGUI's UIButton: a button colour holder; the game only sets its shown state.
public class UIButton : UIButtonColor
{
}
