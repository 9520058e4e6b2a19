/*
 * Counts choice points and switches scenes for choice buttons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI
{
    public class MultipleChoices : MonoBehaviour
    {
        public float choicePoint;
    
        public void AddChoicePoint()
        {
            choicePoint += 1;
        }

    
        public void ChangeScene(string sceneName)
        {
            // The path is fixed; the sceneName argument is not read.
            SceneManager.LoadScene("Scenes/SampleScene");
        }
        
    }
}
