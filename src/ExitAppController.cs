/*
 * Two Escape releases within 0.3 s quit the application; the first release shows a toast, and a
 * timed reset clears the count.
 */
using UnityEngine;

public class ExitAppController : MonoBehaviour {
	private uint exitCount = 0;
	public ShowToast toastManager;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(this.toastManager != null){
				this.toastManager.show("Presiente otra vez la tecla para salir de la aplicación");
			}
			this.exitCount++;
			// Only the first press schedules the reset, so the 0.3 s window starts at that press.
			if(!this.IsInvoking("disableDoubleClick"))
				this.Invoke("disableDoubleClick", 0.3f);
		}
		
		if(this.exitCount == 2) {
			CancelInvoke("disableDoubleClick");
			Application.Quit();
			
		}
	}

	private void disableDoubleClick() {
		this.exitCount=0;
	}
}
