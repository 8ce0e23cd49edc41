<%@ WebService Class="WebAppService2.WebService1" CodeBehind="WebService1.asmx.cs" %>
