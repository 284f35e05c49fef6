/*
 * Keeps store IDs set in the inspector. RequestReview opens the Android store page for _androidID
 * through Application.OpenURL. The class derives from SingletonMonoBehaviour.
 */
using UnityEngine;

public class ReviewManager : SingletonMonoBehaviour<ReviewManager>
{

    [Header("-----各OSのID-----")]
    [SerializeField] int _iosID = 0;
    [SerializeField] string _androidID = "com.examplestudio.app";


    private bool _canReviewInApp;
    public bool CanReviewInApp { get { return _canReviewInApp; } }

    protected override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// レビューリクエスト
    /// </summary>
    public void RequestReview()
    {
        Application.OpenURL("market://details?id=" + _androidID);
    }
}
