/// <summary>
/// Kind of an obstacle; StageControl shows the bridge skin for the two bridge kinds.
/// </summary>
public enum ObastacleType {
    Normal,
    Gold,
    BridgeCanFly,
    BridgeCantFly
}
