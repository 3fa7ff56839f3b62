/// <summary>The log of the scenes already played in a game, by scene id (checked by the scenario conditions).</summary>
public class ActiveLogControl : System.Collections.Generic.List<string>
{
}
