/*
 * Pans the camera with a one-finger drag, ignores touches over UI, and clamps the position to the
 * map bounds in moveLimit after each move.
 */
using UnityEngine;

public class TouchCameraMover : MonoBehaviour 
{
	private Vector2 nowPos;
	private Vector2 prePos;
	public float speed;

	private Vector3 movePos;

	public float[] moveLimit;

	public int orthZoomMaxSize = 500;
	public int orthZoomMinSize = 300;

	void Update () 
	{
		//포인터가 UI 오브젝트 위에 있으면
		if (Util.IsPointerOverGameObject())
		{
			return;	//실행 안시킴 
		}
		// Two or more fingers do not pan.
		if (Input.touchCount == 1)
		{
			Touch touch0 = Input.GetTouch(0);
			
			// Began only records the start point, so the first frame of a touch never moves the
			// camera.
			if (touch0.phase == TouchPhase.Began)
			{
				prePos = touch0.position - touch0.deltaPosition;
			}
			else if (touch0.phase == TouchPhase.Moved)
			{
				nowPos = touch0.position - touch0.deltaPosition;
				// The previous point minus the new one moves the camera against the drag, scaled
				// by speed, along its own local axes through Translate.
				movePos = (Vector3)((prePos - nowPos)*speed);
				
				transform.Translate(movePos);
				
				MoveLimit();
				
				prePos = touch0.position - touch0.deltaPosition;
			}
		}
	}

	void ZoomInOut()
	{
		if(Input.touchCount == 2)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved )
			{
				if(Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					float pinchDelta = 0;
					Vector2 beginning = new Vector2(0,0);
					Vector2 last = new Vector2(0,0);
					last = Input.GetTouch(0).position - Input.GetTouch(1).position;
					
					beginning = (Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition) ;
					
					pinchDelta = last.magnitude - beginning.magnitude;
					
					float mover = 0.0f;
					
					mover -= pinchDelta;
					if(pinchDelta < 0.0f)
					{
						float zoomCheck = Camera.main.orthographicSize + mover;
						
						if(zoomCheck >= orthZoomMaxSize)
						{
							mover -= orthZoomMaxSize;
							Camera.main.orthographicSize += mover;
						}
					}
					else
					{
						float zoomCheck = Camera.main.orthographicSize - mover;
						
						if(zoomCheck <= orthZoomMinSize)
						{
							mover += orthZoomMinSize;
							Camera.main.orthographicSize -= mover;
						}
					}
				}
			}
		}
	}
	
	//맵 바깥을 벗어나지 못하도록 제한한다.
	void MoveLimit()
	{
		// moveLimit must hold at least four values, read as min x, max y, max x and min y in that
		// order; z is kept.
		Vector3 pos;
		
		pos.x = Mathf.Clamp(transform.position.x, moveLimit[0], moveLimit[2]);
		pos.y = Mathf.Clamp(transform.position.y, moveLimit[3], moveLimit[1]);
		pos.z = transform.position.z;
		
		transform.position = pos;
	}
}
