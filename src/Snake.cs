using UnityEngine;

/// <summary>
/// Attacks as SpaceBoss does, once canAttackSnake has set canAttack.
/// </summary>
public class Snake : SpaceBoss {
}
