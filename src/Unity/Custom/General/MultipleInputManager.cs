/*
 * Combines mouse, keyboard or joystick axes, single-finger drags and on-screen UI buttons into one
 * virtual cursor and a set of axis and button readings. Start stores the instance in the static
 * Manager for other code to reach. Each Update decays the touch axes and, after a UI release, the
 * UI axes, then moves and clamps the cursor, reads the touch drag used by the next frame's
 * movement, and places CurserImage at the cursor. UI event methods set private fields that the
 * getters add to Unity's own input.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Unity.Custom.General
{
	public class MultipleInputManager : MonoBehaviour
	{

		public static MultipleInputManager Manager;
		public Image CurserImage;
		public bool LockToMouse=false;
		
		public bool JoystickMovesCursor=true;
		public Vector3 CursorPosition;
		public bool IgnoreMouseClickOnTouch=true;
		
		public float RecenterSpeed=0.8f;
		public float CurserMoveSpeed=10;
		public float MinTouchMove=10;

		private float UIHorizontal=0;
		private float UIVertical=0;
		
		private float TouchHorizontal=0;
		private float TouchVertical=0;
		
		private bool UIReleased=false;
		private bool UIButton1Down=false;
		private bool UIButton2Down=false;
		
		
		private Vector2 oldTouchPosition = Vector2.zero;
		
		void Start()
		{
			Manager=this;
		}

		public Touch[] GetOneTouch()
		{
			Touch[] result=null;
			if(Input.touches.Length==1)
			{
				result=Input.touches;
			}
			return result;
		}
		public Touch[] GetTwoTouch()
		{
			Touch[] result=null;
			if(Input.touches.Length==2)
			{
				result=Input.touches;
			}
			return result;
		}
		public Touch[] GetAllTouch()
		{
			return Input.touches;
		}

		void Update()
		{
			if(UIReleased)
			{
				// Multiplied every frame, so at 0.8 a released value of 1 falls to 0.8, then 0.64,
				// easing toward zero.
				UIHorizontal*=RecenterSpeed;
				UIVertical*=RecenterSpeed;
			}
			TouchHorizontal*=RecenterSpeed;
			TouchVertical*=RecenterSpeed;

			float x =0;
			float y =0;
			
			if(JoystickMovesCursor)
			{
				// Combined input is clamped to ±1 before scaling, so at speed 10 and 0.02 s per
				// frame the cursor moves at most 0.2 pixels.
				x=Mathf.Clamp(GetMouseHorizontal()+GetJoystickHorizontal(),-1,1)*(CurserMoveSpeed*Time .deltaTime);
				y=Mathf.Clamp(GetMouseVertical()+GetJoystickVertical(),-1,1)*(CurserMoveSpeed*Time .deltaTime);
			}
			else
			{
				x=GetMouseHorizontal()*(CurserMoveSpeed*Time .deltaTime);
				y=GetMouseVertical()*(CurserMoveSpeed*Time .deltaTime);
			}
			CursorPosition=new Vector3(CursorPosition.x+x,CursorPosition.y+y,0);
			
			if(LockToMouse)
			{
				// Snaps to the mouse only when the two mouse axes do not sum to zero, so a still
				// mouse leaves joystick movement in charge.
				if(((Input.GetAxis("Mouse X")+Input.GetAxis("Mouse Y"))!=0))
				{
					CursorPosition=Input.mousePosition;
				}
			}

			LockCurserToScreen();
			CheckTouchMove();
			
			if(CurserImage!=null)
			{
				CurserImage.transform.position=CursorPosition;
			}
		}

		public bool GetButton0Down()
		{
			bool result=false;
			// While touching, mouse clicks are ignored because Unity can also report touches as
			// mouse clicks.
			if(IgnoreMouseClickOnTouch && Input.touchCount>0)
			{
				// UIButton1Down stays true until OnUIFireRelease, so a held UI button reads as
				// down every frame.
				result=(Input.GetButtonDown("Fire1")||UIButton1Down);
			}
			else
			{
				result=(Input.GetMouseButtonDown(0)||Input.GetButtonDown("Fire1")||UIButton1Down);
			}
			return result;
		}
		
		public bool GetButton1Down()
		{
			bool result=false;
			if(IgnoreMouseClickOnTouch && Input.touchCount>0)
			{
				result=(Input.GetButtonDown("Fire2")||UIButton2Down);
			}
			else
			{
				result=(Input.GetMouseButtonDown(1)||Input.GetButtonDown("Fire2")||UIButton2Down);
			}
			return result;
		}
		
		
		void CheckTouchMove()
		{
			if(GetOneTouch()!=null)
			{
				// GetOneTouch is non-null only with exactly one finger on screen.
				Touch curTouch=GetOneTouch()[0];
				if(curTouch.phase==TouchPhase.Began)
				{
					oldTouchPosition=curTouch.position;
				}
				if(curTouch.phase==TouchPhase.Moved)
				{
					float  x = curTouch.position.x - oldTouchPosition.x;
					float  y = curTouch.position.y - oldTouchPosition.y;
					TouchHorizontal=0;
					TouchVertical=0;
					// Movement beyond MinTouchMove pixels on an axis since the last Moved phase
					// becomes a full ±1, e.g. 25 px right gives 1 and 5 px gives 0.
					if(x<-MinTouchMove ||x>MinTouchMove)
					{
						TouchHorizontal=Mathf.Clamp(x,-1,1);
					}
					if(y<-MinTouchMove || y>MinTouchMove)
					{
						TouchVertical=Mathf.Clamp(y,-1,1);
					}
					oldTouchPosition=curTouch.position;
					if(LockToMouse)
					{
						CursorPosition=curTouch.position;
					}
				}
			}
		}



		private void LockCurserToScreen()
		{
			CursorPosition.x=Mathf.Clamp(CursorPosition.x,0,Screen.width);
			CursorPosition.y=Mathf.Clamp(CursorPosition.y,0,Screen.height);
		}

		public float GetMouseHorizontal()
		{
			float result=Input.GetAxis("Mouse X")+TouchHorizontal;
			return Mathf.Clamp(result,-1,1);
		}
		public float GetMouseVertical()
		{
			float result=Input.GetAxis("Mouse Y")+TouchVertical;
			return Mathf.Clamp(result,-1,1);
		}

		public float GetJoystickHorizontal()
		{
			float result=Input.GetAxis("Horizontal")+UIHorizontal;
			return Mathf.Clamp(result,-1,1);
		}
		public float GetJoystickVertical()
		{
			float result=Input.GetAxis("Vertical")+UIVertical;
			return Mathf.Clamp(result,-1,1);
		}


		public float GetAxis(string axis)
		{
			float result=0;
			switch(axis)
			{
			case "Horizontal":
				result=GetJoystickHorizontal();
				break;
			case "Vertical":
				result=GetJoystickVertical();
				break;
			case "Mouse X":
				result=GetMouseHorizontal();
				break;
			case "Mouse Y":
				result=GetMouseVertical();
				break;
			// Unknown axis names read as 0.
			default:

				break;
			}
			return result;
		}
		
		
		
		public  void OnUILeftDown()
		{
			UIHorizontal=-1;
			UIReleased=false;
		}
		
		public  void OnUIRightDown()
		{
			UIHorizontal=1;
			UIReleased=false;
		}
		
		public void OnUIUpDown()
		{
			UIVertical=1;
			UIReleased=false;
		}
		
		public void OnUIDownDown()
		{
			UIVertical=-1;
			UIReleased=false;
		}

		/// <summary>
		/// Button 0 is stored in UIButton1Down, which GetButton0Down reads; button 1 maps to
		/// UIButton2Down.
		/// </summary>
		public void OnUIButton0Down()
		{
			UIButton1Down=true;
		}
		
		public void OnUIButton1Down()
		{
			UIButton2Down=true;
		}
		
		public void OnUIRelease()
		{
			UIReleased=true;
		}
		
		public void OnUIFireRelease()
		{
			UIButton1Down=false;
			UIButton2Down=false;
		}
	}
}
