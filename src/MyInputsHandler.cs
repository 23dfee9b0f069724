/*
 * Answers Unity-style button and axis queries either from Unity's Input, in editor mode, or from
 * touch gestures, in movil mode. All state is static and shared across the app. The platform
 * starts as editor, the enum's first value, until setPlatform is called, and MyInputs sets movil
 * at Start. Speed scales every touch axis, and lastDist carries the pinch distance from one call
 * to the next.
 */
using UnityEngine;

public class MyInputsHandler{

	public enum plataformas{editor, movil}
	public static plataformas PLATFORM;

	static float lastDist;
	public static float speed = 0.1f;

	public static void setPlatform(plataformas platform) {
		PLATFORM = platform;
	}

	/// <summary>
	/// On touch, Fire1 holds only while the second finger stays still and the first moves. Every
	/// other name is false.
	/// </summary>
	public static bool GetButton(string boton) {
		switch(PLATFORM) {
			case plataformas.editor:
				return Input.GetButton(boton);
			case plataformas.movil:
				switch(boton) {
					case "Fire1":
						if(Input.touchCount > 1) {
							if(Input.GetTouch(1).phase == TouchPhase.Stationary
							   && Input.GetTouch(0).phase == TouchPhase.Moved) {
								return true;
							}
						}
						return false;
					default:
						return false;
				}
		}
		return false;
	}

	/// <summary>
	/// Seleccionar and Cancelar read touch 0, and CancelarAux reads touch 1, without checking
	/// touchCount, so callers need that many touches present. Fire1 and Fire2 fire when the second
	/// or third finger begins, and Cancelar is a double tap of the first finger.
	/// </summary>
	public static bool GetButtonDown(string boton) {
		switch(PLATFORM) {
		case plataformas.editor:
			return Input.GetButtonDown(boton);
		case plataformas.movil:
			switch(boton) {
			case "Seleccionar":
				if(Input.GetTouch(0).phase == TouchPhase.Began) {
					return true;
				} else {
					return false;
				}
			case "Fire1":
				if(Input.touchCount > 1) {
					if(Input.GetTouch(1).phase == TouchPhase.Began) {
						return true;
					}
				}
				return false;
			case "Fire2":
				if(Input.touchCount > 2) {
					if(Input.GetTouch(2).phase == TouchPhase.Began) {
						return true;
					}
				}
				return false;
			case "Cancelar":
				if(Input.GetTouch(0).tapCount > 1) {
					return true;
				} else {
					return false;
				}
			case "CancelarAux":
				if(Input.GetTouch(1).tapCount > 1) {
					return true;
				} else {
					return false;
				}
			default:
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// On touch, Seleccionar reports true whenever at least one touch is present. Fire1 and Fire2
	/// report the end of the second or third finger.
	/// </summary>
	public static bool GetButtonUp(string boton) {
		switch(PLATFORM) {
			case plataformas.editor:
				return Input.GetButtonUp(boton);
			case plataformas.movil:
				switch(boton) {
					case "Seleccionar":
						if(Input.touchCount > 0) {
							return true;
						} else {
							return false;
						}
					case "Fire1":
						if(Input.touchCount > 1) {
							if(Input.GetTouch(1).phase == TouchPhase.Ended) {
								return true;
							}
						}
						return false;
					case "Fire2":
						if(Input.touchCount > 2) {
							if(Input.GetTouch(2).phase == TouchPhase.Ended) {
								return true;
							}
						}
						return false;
					default:
						return false;
				}
		}
		return false;
	}

	/// <summary>
	/// Buttons 0 and 2 both mean a single moving finger. Button 1 needs three or more fingers with
	/// any of the first three moving.
	/// </summary>
	public static bool GetMouseButton(int button) {
		switch(PLATFORM) {
			case plataformas.editor:
				return Input.GetMouseButton(button);
			case plataformas.movil:
				switch(button) {
					case 0:
						if(Input.touchCount == 1) {
							if(Input.GetTouch(0).phase == TouchPhase.Moved) {
								return true;
							}
						}
						return false;
					case 1:
						if(Input.touchCount > 2) {
							if(Input.GetTouch(0).phase == TouchPhase.Moved
							   || Input.GetTouch(1).phase == TouchPhase.Moved
							   || Input.GetTouch(2).phase == TouchPhase.Moved) {
								return true;
							}
						}
						return false;
					case 2:
						if(Input.touchCount == 1) {
							if(Input.GetTouch(0).phase == TouchPhase.Moved) {
								return true;
							}
						}
						return false;
					default:
						return false;
				}
		}
		return false;
	}

	public static float GetAxis(string axisName) {
		switch(PLATFORM) {
			case plataformas.editor:
				return Input.GetAxis(axisName);
			case plataformas.movil:
				switch(axisName) {
					case "Mouse ScrollWheel":
						//Verificamos que haya dos dedos tocando la pantalla
						//y que al menos uno haya cambiado de posición
						if (Input.touchCount == 2 && 
						    (Input.GetTouch(0).phase == TouchPhase.Moved || 
						 	Input.GetTouch(1).phase == TouchPhase.Moved)) {
							
							//Declaramos e inicializamos a 0 la variable que tendrá el Zoom del slider
							float zoom = 0f;
						
							//Guardamos la distancia actual entre los toques
							float currentDist = Vector2.Distance(Input.GetTouch(0).position, 
						       	                                 Input.GetTouch(1).position);
											    
						    //Si la distancia entre el toque inicial y el toque actual es mayor al zoom actual
						    //aumentamos / disminuye el zoom del slider
						    if(currentDist > lastDist) {
						    	// The sign comes from whether the fingers are farther apart than
						    	// on the last call, and the size from the gap between their
						    	// deltas. Deltas of (3,0) and (-3,0) at speed 0.5 give 6 * 0.5 /
						    	// 10 = 0.3.
						    	zoom = Vector2.Distance(Input.GetTouch(0).deltaPosition, Input.GetTouch(1).deltaPosition) 
														* speed / 10;
						    } else {
								// el valor que se resta se debe a la necesidad de llegar a 0 para que se pare el movimiento de la camara
								zoom = -Vector2.Distance(Input.GetTouch(0).deltaPosition, Input.GetTouch(1).deltaPosition) 
														* speed / 10;
						    }
						    // lastDist is updated only on this path, so the first frame of a new
						    // pinch compares against where the previous pinch ended, or 0 at
						    // startup.
						    lastDist = currentDist;
						    return zoom;
						}
						return 0;
					
					// X and Y use only the first finger's movement this frame, scaled by speed.
					case "Mouse X":
						if(Input.touchCount > 0) {
							if(Input.GetTouch(0).phase == TouchPhase.Moved) {
								return Input.GetTouch(0).deltaPosition.x * speed;
							}
						} 
						return 0;
					
					case "Mouse Y":
						if(Input.touchCount > 0) {
							if(Input.GetTouch(0).phase == TouchPhase.Moved) {
								return Input.GetTouch(0).deltaPosition.y * speed;
							}
						} 
						return 0;
					
					default:
					return 0;
				}
		}
		return 0;
	}
}
