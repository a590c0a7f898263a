{"code":0,"data":{"showAdBar":100,"showInterstitial":100,"noAdCount":3,"opAdMode":0}}
