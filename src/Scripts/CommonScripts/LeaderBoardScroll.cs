using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardScroll : MonoBehaviour
{
    public ScrollRect scroll;
    // Start is called before the first frame update
    void Start()
    {
        // Runs Onevent on every scroll position change. The new position passed by the event is
        // discarded.
        scroll.onValueChanged.AddListener( delegate { Onevent(); });
        
    }

     
    public void Onevent() {
        
    } 
    
}
