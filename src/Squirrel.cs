/*
 * Sets up the squirrel: its type, 1000 life, and head and body materials taken from skin slots 1
 * and 0. The InitSmall and InitMid stages swap the textures on those materials, so Init must have
 * run first. Throw plays attack particles, and for a stage 1 throw also forces the current attack
 * to end and stops the super glow. It stores the bullet after handing the stage to acf.
 */
using UnityEngine;

public class Squirrel : Animal{

    public ParticleSystem attackPar;
    public ParticleSystem superAttackPar;
    public ParticleSystem squirrelSuperEffect;
    public ParticleSystem superPar1;
    public ParticleSystem superPar2;   
	
	public override void ShowSuper(){
        superPar1.Play();
        superPar2.Play();
    }

    private void EndSuper(){
        superPar1.Stop();
        superPar2.Stop();
    }

    public override void Init(){
        MAnimalType = AnimalType.SquirrelObj;
        LifeNum = 1000;
        acf.Init(this); 
        headMaterial = skin.materials[1];
        bodyMaterial = skin.materials[0];   
    }

    protected override void InitSmall(){
        // Init fills headMaterial and bodyMaterial, which the texture swaps below need.
        if(!hasInited){
            this.Init();   
        }

        headMaterial.mainTexture = head0img;
        bodyMaterial.mainTexture = body0img;    
    }
    
    protected override void InitMid(){
        headMaterial.mainTexture = head1img;
        bodyMaterial.mainTexture = body1img;       
    }
    
    protected override void InitBig(){
    }

    protected override void Throw(Transform bullet, int stage = 0){
        if (acf){
            // Stage 1 is the super throw.
            if(stage == 1){
                acf.ForceEndOneAttack();
                EndSuper();
                PlayEffect(EffectType.SquirrelSuperAction);
                PlayEffect(EffectType.SquirrelSuperAttack);
            }
            else{
                PlayEffect(EffectType.SquirrelAttack);
            }
            acf.AnimalAttack(stage);
            this.bullet = bullet;
        }
    }

    public override void FireBullet(){
    }

    public void PlayEffect(EffectType et, bool play = true){
        switch(et){
            case EffectType.SquirrelSuperAction:
                squirrelSuperEffect.Play();
                break;
            case EffectType.SquirrelAttack:
                attackPar.Play();
                break;
            case EffectType.SquirrelSuperAttack:
                superAttackPar.Play();
                break;
            default:
                break;
        }
    }
}
