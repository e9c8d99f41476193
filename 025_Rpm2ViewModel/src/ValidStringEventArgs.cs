/*
 * Event arguments carrying a name, an optional set type as text, and a Valid flag. Both
 * constructors start Valid at true, the opposite of ValidateSubGroupOfMGEventArgs, so a handler
 * must clear it to reject the name. With the one-argument constructor, SetType stays null.
 */
using System;

public class ValidStringEventArgs : EventArgs
{
    private string _name;
    private string _setType;
    private bool _valid;

    public ValidStringEventArgs(string name)
    {
        _name = name;
        _valid = true;
    }

    public ValidStringEventArgs(string name, string setType)
    {
        _name = name;
        _valid = true;
        _setType = setType;
    }

    public string Name
    {
        get
        {
            return (_name);
        }
        set
        {
            _name = value;
        }
    }

    public bool Valid
    {
        get
        {
            return (_valid);
        }
        set
        {
            _valid = value;
        }
    }

    public string SetType
    {
        get
        {
            return (_setType);
        }
        set
        {
            _setType = value;
        }
    }
}
