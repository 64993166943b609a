/// <summary>
/// Holds one passive type and two integers; the constructor always overwrites VarNum2's default of
/// 5.
/// </summary>
public class CharacterPassiveDetails
{
	public CharacterPassiveEnum Passive;

	public int VarNum;

	public int VarNum2 = 5;

	public CharacterPassiveDetails(CharacterPassiveEnum type, int num1, int num2)
	{
		Passive = type;
		VarNum = num1;
		VarNum2 = num2;
	}
}
