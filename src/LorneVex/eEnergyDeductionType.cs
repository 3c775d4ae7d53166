namespace LorneVex{
	/// <summary>
	/// Which energy cost a stage takes: a new stage or one already completed.
	/// </summary>
	public enum eEnergyDeductionType{
		UncompletedLevel,
		CompletedLevel
	}
}
