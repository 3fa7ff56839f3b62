/*
 * Holds GetAiFunction, which returns 0 for every input, and the EndState enum.
 */
namespace FunctionSets
{
	public class GameAiFunction
	{
		public static int GetAiFunction(int n)
		{
			return 0;
		}

		public enum EndState
		{
			PlayerBattle,
			EnemyBattle,
			PlayerHeld,
			EnemyHeld,
			TrunEnd
		}
	}
}
