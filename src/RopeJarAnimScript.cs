/*
 * Swings or slides this object back and forth forever with iTween. When ismoveto is false it
 * rotates on the axis key between -80 and 80; otherwise it moves along moveaxis between movefrom
 * and moveto. Each tween names the completion handler that starts the opposite tween.
 */
using UnityEngine;

public class RopeJarAnimScript : MonoBehaviour {

	public	string	axis;
	public	float	time	=	1f;
	public	bool	ismoveto;
	public	float	movefrom;
	public	float	moveto;
	public	float	movetime;
	public	string	moveaxis;

	// Use this for initialization
	void Start () {
		if	(!ismoveto){
			iTween.RotateTo(gameObject,iTween.Hash(axis,-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
		}else{
			// The first move goes to movefrom, so onComp4 then heads to moveto and onComp3 heads
			// back.
			iTween.MoveTo(gameObject,iTween.Hash(moveaxis,movefrom,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp4"));
		}
	}

	void	onComp1(){
		iTween.RotateTo(gameObject,iTween.Hash(axis,80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp2"));
	}
	void	onComp2(){
		iTween.RotateTo(gameObject,iTween.Hash(axis,-80,"time",time,"easeType","easeInOutQuad","OnComplete","onComp1"));
	}
	void	onComp3(){
		iTween.MoveTo(gameObject,iTween.Hash(moveaxis,movefrom,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp4"));
	}
	void	onComp4(){
		iTween.MoveTo(gameObject,iTween.Hash(moveaxis,moveto,"time",movetime,"easeType","easeInOutQuad","OnComplete","onComp3"));
	}
}
