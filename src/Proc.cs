/// <summary>
/// A card proc: false from any handler cancels what a "Before" proc announces.
/// </summary>
public delegate bool Proc(ProcCtx ctx);
