using UnityEngine;

public class ProjectileMgr : SingletonMonoBehaviour<ProjectileMgr>
{
    public void LaunchProjectile(SkillScript skill, int projIndex, Vector3 pos, BaseCharacter owner, ArrowScript arrow = null)
    {
        throw new System.NotImplementedException();
    }
}
