using UnityEngine;

/// <summary>
/// Base of the boss attacks; BreakCollider makes the attack harmless.
/// </summary>
public abstract class BossSkill : MonoBehaviour {
    public abstract void BreakCollider();
}
