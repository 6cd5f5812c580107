/*
 * Declares an empty internal class View with no members or behavior.
 */
namespace Assets.Resources._3_StageSelectScene._2_Scripts.UI
{
    class View
    {
    }
}
