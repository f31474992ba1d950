<%@ Application Language="C#" Inherits="AspNet_GenWise.Global" %>
