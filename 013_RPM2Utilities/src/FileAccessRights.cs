/*
 * Works out, once at construction, which file system rights the current Windows user holds on a
 * path. It walks the access rules of the path's security descriptor and records a deny flag and an
 * allow flag for each right. The can methods then report a right as held only when an allow rule
 * grants it and no deny rule for the user's own identifier blocks it. Failures while building the
 * FileInfo or reading the rules leave every flag false and are reported through HasError and an
 * error text that keeps growing. Separately, two static methods keep read streams open on files in
 * a shared map until they are released.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Collections.Generic;

namespace RPM2_Utilities
{
  public class FileAccessRights
  {    
    /// <summary>
    /// The path exactly as passed in, returned unchanged by GetPath even when it could not be
    /// examined.
    /// </summary>
    private String _path;
    /// <summary>
    /// Identity whose user identifier and group identifiers are matched against each rule's
    /// identity.
    /// </summary>
    private WindowsIdentity _principal;
    /// <summary>
    /// Set by any failure in the constructor or its helpers; nothing resets it afterwards.
    /// </summary>
    private bool _hasError;
    /// <summary>
    /// Static map from path to an open read stream, shared by every caller of LockFile and
    /// UnlockFile and created lazily on the first lock.
    /// </summary>
    private static ObservableDictionary<string, FileStream> personalityFileStreamList;
    /// <summary>
    /// Gains one newline-terminated line per failure, so a failed FileInfo creation adds its
    /// exception line followed by the constructor's null line.
    /// </summary>
    private String _ErrorMessage = String.Empty;

    /// <summary>
    /// Deny flags are set only by deny rules naming the user's own identifier; deny rules for
    /// groups are not examined.
    /// </summary>
    private bool _denyCreateDirectories;
    private bool _denyCreateFiles;
    private bool _denyDelete;
    private bool _denyDeleteSubdirectoriesAndFiles;
    private bool _denyModify;
    private bool _denyRead;
    private bool _denyReadData;
    private bool _denyWrite;
    private bool _denyWriteData;

    /// <summary>
    /// Allow flags are set by allow rules naming either the user or any group listed in the
    /// identity's Groups.
    /// </summary>
    private bool _allowCreateDirectories;
    private bool _allowCreateFiles;
    private bool _allowDelete;
    private bool _allowDeleteSubdirectoriesAndFiles;
    private bool _allowModify;
    private bool _allowRead;
    private bool _allowReadData;
    private bool _allowWrite;
    private bool _allowWriteData;
    /// <summary>
    /// Evaluates the path for the current Windows identity at construction time; later changes to
    /// the access rules are not seen by an existing instance.
    /// </summary>
    public FileAccessRights(String path)
        : this(path, WindowsIdentity.GetCurrent())
    {
    }

    private FileAccessRights(String path, WindowsIdentity principal)
    {
      this._path = path;
      this._principal = principal;
      FileInfo fi = null;
      AuthorizationRuleCollection rules = null;
      // A null, empty or whitespace path skips FileInfo creation, so it ends in the null branch
      // below with only that one error line.
      if (!String.IsNullOrEmpty(this._path) && !String.IsNullOrWhiteSpace(this._path))
      {
        fi = this.CreateFileInfo(this._path);
      }

      // Returning early leaves all deny and allow flags false, so every can method answers false.
      if (fi == null)
      {
        this._hasError = true;
        this._ErrorMessage += "CreateFileInfo returned null\n";
        return;
      }

      rules = this.GetAuthorizationRuleCollection(fi);
      if (rules == null)
      {
        this._hasError = true;
        this._ErrorMessage += "GetAuthorizationRuleCollection returned null\n";
        return;
      }

      // Each rule is judged on its own: a composite right such as Read is recorded only if a
      // single rule carries all its bits, so Read split across two allow rules leaves the flag
      // false.
      for (int i = 0; i < rules.Count; i++)
      {
        // Rules that are not file system rules are skipped.
        FileSystemAccessRule rule = rules[i] as FileSystemAccessRule;
        if (rule == null)
        {
          continue;
        }
        if (this._principal.User.Equals(rule.IdentityReference))
        {
          if (AccessControlType.Deny.Equals(rule.AccessControlType))
          {
            // The create flags are tested through the bits they share with data access: AppendData
            // has the same value as CreateDirectories and WriteData the same value as CreateFiles,
            // so a deny of WriteData also sets the create-files deny.
            if (this.contains(FileSystemRights.AppendData, rule))
            {
              this._denyCreateDirectories = true;
            }
            if (this.contains(FileSystemRights.WriteData, rule))
            {
              this._denyCreateFiles = true;
            }
            if (this.contains(FileSystemRights.Delete, rule))
            {
              this._denyDelete = true;
            }
            if (this.contains(FileSystemRights.DeleteSubdirectoriesAndFiles, rule))
            {
              this._denyDeleteSubdirectoriesAndFiles = true;
            }
            if (this.contains(System.Security.AccessControl.FileSystemRights.Modify, rule))
            {
              this._denyModify = true;
            }
            if (this.contains(System.Security.AccessControl.FileSystemRights.Read, rule))
            {
              this._denyRead = true;
            }
            if (this.contains(System.Security.AccessControl.FileSystemRights.ReadData, rule))
            {
              this._denyReadData = true;
            }
            if (this.contains(System.Security.AccessControl.FileSystemRights.Write, rule))
            {
              this._denyWrite = true;
            }
            if (this.contains(System.Security.AccessControl.FileSystemRights.WriteData, rule))
            {
              this._denyWriteData = true;
            }
          }
        }
        // One granting rule is enough for a flag even when other allow rules lack the right; a
        // match on the user or on a group sets the same flags.
        if (AccessControlType.Allow.Equals(rule.AccessControlType) && (this._principal.User.Equals(rule.IdentityReference) || (this._principal.Groups != null && this._principal.Groups.Contains(rule.IdentityReference))))
        {
          if (this.contains(System.Security.AccessControl.FileSystemRights.AppendData, rule))
          {
            this._allowCreateDirectories = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.WriteData, rule))
          {
            this._allowCreateFiles = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.Delete, rule))
          {
            this._allowDelete = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.DeleteSubdirectoriesAndFiles, rule))
          {
            this._allowDeleteSubdirectoriesAndFiles = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.Modify, rule))
          {
            this._allowModify = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.Read, rule))
          {
            this._allowRead = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.ReadData, rule))
          {
            this._allowReadData = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.Write, rule))
          {
            this._allowWrite = true;
          }
          if (this.contains(System.Security.AccessControl.FileSystemRights.WriteData, rule))
          {
            this._allowWriteData = true;
          }
        }
      }
    }

    /// <summary>
    /// Returns null instead of throwing when the FileInfo constructor fails, recording the kind of
    /// failure; the catches run from more specific types down to the general one.
    /// </summary>
    private FileInfo CreateFileInfo(string strPath)
    {
      FileInfo fi = null;
      try
      {
        fi = new FileInfo(strPath);
      }
      
      catch(ArgumentNullException anex)
      {
        this._hasError = true;
        this._ErrorMessage += "Argument null exception occurred while FileInfo initialization\n";
      }
      catch(System.Security.SecurityException sex)
      {
        this._hasError = true;
        this._ErrorMessage += "Security Exception occurred while FileInfo initialization\n";
      }
      catch(ArgumentException aex)
      {
        this._hasError = true;
        this._ErrorMessage += "Argument Exception occurred while FileInfo initialization\n"; 
      }
      catch(UnauthorizedAccessException uaex)
      {
        this._hasError = true;
        this._ErrorMessage += "Unauthorized Access Exception occurred while FileInfo initialization\n";
      }
      catch(PathTooLongException ptex)
      {
        this._hasError = true;
        this._ErrorMessage += "Path Too Long Exception occurred while FileInfo initialization\n";
      }
      catch(NotSupportedException nsex)
      {
        this._hasError = true;
        this._ErrorMessage += "Not Supported Exception occurred while FileInfo initialization\n";
      }
      catch(Exception ex)
      {
        this._hasError = true;
        this._ErrorMessage += "Exception occurred while FileInfo initialization\n";
      }
      return fi;
    }

    /// <summary>
    /// Reads both explicit and inherited rules with identities given as SecurityIdentifier values,
    /// which is what lets them be compared directly with the identity's user and group identifiers;
    /// any failure yields null plus an error line.
    /// </summary>
    private AuthorizationRuleCollection GetAuthorizationRuleCollection(FileInfo fi)
    {
      AuthorizationRuleCollection auths = null;
      try
      {
        auths = fi.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
      }
      catch (IOException ioex)
      {
        this._hasError = true;
        this._ErrorMessage += "IO Exception occurred while GetAuthorizationRuleCollection initialization\n";
      }
      catch (PlatformNotSupportedException psex)
      {
        this._hasError = true;
        this._ErrorMessage += "Platform Not Supported Exception occurred while GetAuthorizationRuleCollection initialization\n";
      }
      catch (System.Security.AccessControl.PrivilegeNotHeldException pnhex)
      {
        this._hasError = true;
        this._ErrorMessage += "Privilege Not Held Exception occurred while GetAuthorizationRuleCollection initialization\n";
      }
      catch (UnauthorizedAccessException uaex)
      {
        this._hasError = true;
        this._ErrorMessage += "Unauthorized Access Exception occurred while GetAuthorizationRuleCollection initialization\n";
      }
      catch (SystemException sex)
      {
        this._hasError = true;
        this._ErrorMessage += "System Exception occurred while GetAuthorizationRuleCollection initialization\n";
      }
      catch (Exception ex)
      {
        this._hasError = true;
        this._ErrorMessage += "Exception occurred while GetAuthorizationRuleCollection initialization\n";
      }
      return auths;
    }
    /// <summary>
    /// True only when every bit of the right is present in the rule: for a rule granting
    /// FullControl, Modify is contained; for a rule granting only ReadData, contains(ReadData) is
    /// true but contains(Read) is false, because Read also needs the attribute and permission read
    /// bits.
    /// </summary>
    public bool contains(FileSystemRights right, FileSystemAccessRule rule)
    {
      return (right & rule.FileSystemRights) == right;
    }

    /// <summary>
    /// Each can method requires an allow and the absence of a deny; with no matching rules at all,
    /// or after a constructor failure, the answer is false.
    /// </summary>
    public bool canCreateDirectories()
    {
      return !(this._denyCreateDirectories) && (this._allowCreateDirectories);
    }

    public bool canCreateFiles()
    {
      return !(this._denyCreateFiles) && (this._allowCreateFiles);
    }

    public bool canDelete()
    {
      return !(this._denyDelete) && (this._allowDelete);
    }

    public bool canDeleteSubdirectoriesAndFiles()
    {
      return !(this._denyDeleteSubdirectoriesAndFiles) && (this._allowDeleteSubdirectoriesAndFiles);
    }

    public bool canModify()
    {
      return !(this._denyModify) && (this._allowModify);
    }

    public bool canRead()
    {
      return !(this._denyRead) && (this._allowRead);
    }

    public bool canReadData()
    {
      return !(this._denyReadData) && (this._allowReadData);
    }

    public bool canWrite()
    {
      return !(this._denyWrite) && (this._allowWrite);
    }

    public bool canWriteData()
    {
      return !(this._denyWriteData) && (this._allowWriteData);
    }

    public string GetPath
    {
      get { return _path; }
    }

    public string GetErrorMessage
    {
      get { return _ErrorMessage; }
    }

    public bool HasError
    {
      get { return this._hasError; }
    }

    /// <summary>
    /// Opens the file for reading and keeps the stream in the shared map, so the file stays held
    /// until UnlockFile; the stream uses the constructor's default sharing, which lets others read
    /// the file but not write it while it is held.
    /// </summary>
    public static bool LockFile(string filepath)
    {
      if (string.IsNullOrEmpty(filepath))
      {
        return false;
      }

      if (personalityFileStreamList == null)
      {
        personalityFileStreamList = new ObservableDictionary<string, FileStream>();
      }

      // Locking a path again closes the old stream and removes its entry.
      if (personalityFileStreamList.ContainsKey(filepath))
      {
        personalityFileStreamList[filepath].Close();
        personalityFileStreamList.Remove(filepath);
      }

      // A missing or unopenable file throws out of this method; by then any stream previously held
      // for the path is already closed and removed.
      personalityFileStreamList.Add(filepath, new FileStream(filepath, FileMode.Open, FileAccess.Read));

      return true;
    }

    /// <summary>
    /// Returns false only for a null or empty path or when nothing was ever locked; a path that is
    /// not currently held still returns true.
    /// </summary>
    public static bool UnlockFile(string filepath)
    {
      if (string.IsNullOrEmpty(filepath) || personalityFileStreamList == null)
      {
        return false;
      }

      if (personalityFileStreamList.ContainsKey(filepath))
      {
        personalityFileStreamList[filepath].Close();
        personalityFileStreamList.Remove(filepath);
      }

      return true;
    } 
  }
}
