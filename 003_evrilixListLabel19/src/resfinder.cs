/// <summary>
/// Empty internal class with only a parameterless constructor and no other members.
/// </summary>
internal class resfinder {
    public resfinder() {
    }
}
