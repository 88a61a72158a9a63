/*
 * Displays one placed obstacle's texture, index and name through overloads that each fill a
 * different subset of the fields. Only the int-index overloads set Index, which ResetObstacle
 * passes to SceneEditor minus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObstacleElement : MonoBehaviour
{
    public RawImage RawImageObstacle;
    public Text TextObstacleIndex;
    public Text TextObstacleName;
    int Index;
    void Start()
    {
    }

    public void Add(int index)
    {
        Index = index;
        TextObstacleIndex.text = index.ToString();
    }

    public void Add(Texture texture)
    {
        RawImageObstacle.texture = texture;
    }

    public void Add(Texture texture,int index,int name)
    {
        RawImageObstacle.texture = texture;
        TextObstacleIndex.text = index.ToString();
        TextObstacleName.text = name.ToString();
        Index = index;
    }

    public void Add(int name,Texture texture)
    {
        RawImageObstacle.texture = texture;
        TextObstacleName.text = name.ToString();
    }
    

    public void ResetObstacle()
    {
        // Passes Index minus one, so Index 1 resets entry 0.
        SceneEditor.Instance.ResetObstacle(Index -1);
    }

}
