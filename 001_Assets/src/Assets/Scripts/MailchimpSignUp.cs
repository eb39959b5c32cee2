using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MailchimpSignUp : MonoBehaviour {

    bool focusTrigger;
    WWWForm form;
    public InputField emailInputField;
    public Text emailInputText;
    public Text defaultText;
    public Text responseText;
    public string URL = "http://newsletter.example/subscribe/post?u=YOUR_USER_ID&id=YOUR_LIST_ID";


            
    void Update ()
    {
        
        if (emailInputField.isFocused == true && focusTrigger == false)
        {
            defaultText.text = "";
            responseText.text = "";
            focusTrigger = true;
        }
    
    }


    public void onClick()
    {
        focusTrigger = false;
        StartCoroutine(SendToMailChimp());
        emailInputField.text = "";
        
    }

    public void onClick2()
    {
        emailInputText.text = "";

    }

    IEnumerator SendToMailChimp()
    {

        form = new WWWForm();

        string Email = emailInputText.text;

        //Name form fields to what Mailchimp requires if you don't do this the script will not work.
        form.AddField("EMAIL", Email);
        form.AddField("subscribe", "Subscribe");
        form.AddField("b_YOUR_USER_ID_YOUR_LIST_ID", "");


        //This is the URL to your form.
        WWW w = new WWW(URL, form);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            //This will print any errors to the Unity console
            print("Error sending the form: " + w.error);
            responseText.text = "ERROR! PLEASE TRY AGAIN";
        }
        else
        {
            //This will print to the unity coinsol log when the form is successfuly send
            print("Form sent without errors");
            responseText.text = "SUCESS! PLEASE CHECK YOUR EMAIL TO CONFIRM";
        }

    }

    }
